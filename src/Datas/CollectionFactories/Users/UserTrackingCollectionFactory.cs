namespace Common.Datas.CollectionFactories.Users
{
    using MongoDB.Driver;

    public class UserTrackingCollectionFactory : CollectionFactory<UserTracking>
    {
        public UserTrackingCollectionFactory(IMongoDatabase database)
            : base(database, "usertracking")
        {
        }

        public UserTracking GetTracking(string id)
        {
            return Get(id);
        }

        public void UpdateTracking(UserTracking tracking)
        {
            Save(tracking.Id, tracking);
        }
    }
}
