namespace Common.Datas.CollectionFactories.Users
{
    using MongoDB.Driver;
    using SharedObject.Conversations;

    public class UserConversationFactory : CollectionFactory<UserConversations>
    {
        public UserConversationFactory(IMongoDatabase database)
            : base(database, "users")
        {
        }

        public UserConversations GetUser(string id)
        {
            return Get(id);
        }

        public void UpdateUser(UserConversations user)
        {
            Save(user.Id, user);
        }
    }
}
