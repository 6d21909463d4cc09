namespace Common.Datas.CollectionFactories.Users
{
    using System;

    /// <summary>
    /// How a user answered the prompts shown to it.
    /// </summary>
    public class UserTracking
    {
        public string Id { get; set; }

        public DateTime LastActivity { get; set; }

        public AskingInviteContactsTracking InviteContactsDialog { get; set; }

        public bool CatInvestNeverAsk { get; set; }

        public bool TagInvestNeverAsk { get; set; }
    }
}
