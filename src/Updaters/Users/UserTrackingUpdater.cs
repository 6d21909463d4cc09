/*
 * Saves a tracking record through the UserTracking collection of the shared Mongo context.
 */
namespace Common.Updaters.Users
{
    using Datas;
    using Datas.CollectionFactories.Users;

    public class UserTrackingUpdater : IUserTrackingUpdater
    {
        public void Update(UserTracking user)
        {
            MongoContext.Instance.UserTracking.UpdateTracking(user);
        }
    }
}
