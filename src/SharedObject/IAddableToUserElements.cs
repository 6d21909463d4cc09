namespace Common.SharedObject
{
    /// <summary>
    /// Marks an element that a pusher of RepositoryPusherFaric stores on a user.
    /// </summary>
    public interface IAddableToUserElements
    {
    }
}
