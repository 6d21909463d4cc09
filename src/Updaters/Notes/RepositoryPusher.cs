namespace Common.Updaters.Notes
{
    /// <summary>
    /// Stores one element of a user in the database.
    /// </summary>
    public abstract class RepositoryPusher
    {
        public abstract void Push();
    }
}
