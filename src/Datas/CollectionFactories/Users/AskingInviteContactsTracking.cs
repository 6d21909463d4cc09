namespace Common.Datas.CollectionFactories.Users
{
    public class AskingInviteContactsTracking
    {
        public int ClosingEventCount { get; set; }

        public int TimesDisplayed { get; set; }

        public bool NeverToAsk { get; set; }
    }
}
