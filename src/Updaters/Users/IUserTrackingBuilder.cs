namespace Common.Updaters.Users
{
    public interface IUserTrackingBuilder
    {
        void InviteContactsAddClosingEvent(string userid);

        void InviteContactAddDisplayed(string userid);

        void InviteContactPutNeverToAsk(string userid);

        void CatInvestPutNeverToAsk(string userid);

        void TagInvestPutNeverToAsk(string userid);
    }
}
