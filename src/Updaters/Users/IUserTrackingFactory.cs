namespace Common.Updaters.Users
{
    using Datas.CollectionFactories.Users;

    public interface IUserTrackingFactory
    {
        UserTracking Create(string userid);
    }
}
