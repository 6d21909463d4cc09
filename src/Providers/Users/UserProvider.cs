namespace Common.Providers.Users
{
    using Datas;
    using SharedObject.Conversations;

    public class UserProvider : IUserProvider
    {
        /// <summary>
        /// Returns null when no user has that identifier.
        /// </summary>
        public UserConversations GetUserByIdentifier(string identifier)
        {
            return MongoContext.Instance.UserConversationFactory.GetUser(identifier);
        }
    }
}
