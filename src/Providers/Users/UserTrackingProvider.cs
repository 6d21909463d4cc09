namespace Common.Providers.Users
{
    using Datas;
    using Datas.CollectionFactories.Users;

    public class UserTrackingProvider : IUserTrackingProvider
    {
        /// <summary>
        /// Returns null when the user has no tracking record yet.
        /// </summary>
        public UserTracking GetUser(string userid)
        {
            return MongoContext.Instance.UserTracking.GetTracking(userid);
        }
    }
}
