namespace Common.SharedObject.Conversations
{
    using System.Collections.Generic;

    /// <summary>
    /// The follow lists of a user.
    /// </summary>
    public class Subscribtions
    {
        public class UserSubscribtions
        {
            public SubscribtionItems Users { get; set; }
        }

        public class SubscribtionItems
        {
            public List<string> Subscribers { get; set; }

            public List<string> Subscriptions { get; set; }
        }
    }
}
