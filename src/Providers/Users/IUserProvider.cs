namespace Common.Providers.Users
{
    using SharedObject.Conversations;

    public interface IUserProvider
    {
        UserConversations GetUserByIdentifier(string identifier);
    }
}
