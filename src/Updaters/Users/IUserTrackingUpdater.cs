namespace Common.Updaters.Users
{
    using Datas.CollectionFactories.Users;

    public interface IUserTrackingUpdater
    {
        void Update(UserTracking user);
    }
}
