/*
 * Abstract set of linkable entities with a guarded refresh. Update lets only one LocalUpdate of a
 * given cache run at a time, and UpdateItem swaps in a fresh copy of an entity, found by its link.
 */
namespace Common.Repository
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Datas;
    using Evrifen.Teamcity.Loggers;
    using SharedObject.Cinemas;

    public abstract class EntitiesCache<T> : HashSet<T> where T : ILinkable
    {
        protected static readonly IProviderLogger Logger = new TeamcityLogger(NLog.LogManager.GetCurrentClassLogger());

        protected string Message;

        protected abstract string LocalUpdate();

        private bool _isBusy;

        public string Update()
        {
            // Sets the flag and reads its old value in one atomic step. If a refresh is already
            // running, the caller gets the text "_isBusy" and no second refresh starts.
            if (Interlocked.Exchange(ref _isBusy, true))
            {
                return "_isBusy";
            }

            try
            {
                Logger.Info("Updating cache...");
                return LocalUpdate();
            }
            finally
            {
                // Cleared in finally, so a LocalUpdate that throws does not leave the cache
                // refusing every later update.
                Volatile.Write(ref _isBusy, false);
            }
        }

        public void UpdateItem(T iLinkable)
        {
            var item = this.FirstOrDefault(a => a.GetLink() == iLinkable.GetLink());

            if (item == null)
            {
                Add(iLinkable);
                return;
            }

            // Removing first makes sure the new object is stored even when the set treats it as
            // equal to the old one. Without it, Add would keep the old copy.
            Remove(item);
            Add(iLinkable);
        }
    }
}
