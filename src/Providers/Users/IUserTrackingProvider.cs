namespace Common.Providers.Users
{
    using Datas.CollectionFactories.Users;

    public interface IUserTrackingProvider
    {
        UserTracking GetUser(string userid);
    }
}
