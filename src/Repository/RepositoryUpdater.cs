/*
 * Refreshes only the cinema cache and returns its report, or "_isBusy".
 */
namespace Common.Repository
{
    public static class RepositoryUpdater
    {
        public static string Update()
        {
            return CinemaEntitiesCache.Instance.Update();
        }
    }
}
