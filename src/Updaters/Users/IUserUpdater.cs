namespace Common.Updaters.Users
{
    using SharedObject.Conversations;

    public interface IUserUpdater
    {
        void UpdateUser(UserConversations user);
    }
}
