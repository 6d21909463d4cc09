/*
 * Saves a conversation user through the user collection of the shared Mongo context.
 */
namespace Common.Updaters.Users
{
    using Datas;
    using SharedObject.Conversations;

    public class UserUpdater : IUserUpdater
    {
        public void UpdateUser(UserConversations user)
        {
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
        }
    }
}
