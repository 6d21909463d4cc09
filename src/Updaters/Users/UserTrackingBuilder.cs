/*
 * Records how a user reacts to prompts, in a per-user tracking record. Each public method follows
 * the same steps: reject a null or empty id, load the record or build a new one, change one
 * counter or flag, and pass the whole record to the tracking updater. A record built here is saved
 * only through that update call.
 */
namespace Common.Updaters.Users
{
    using Unity;
    using Containers;
    using Datas.CollectionFactories.Users;
    using Evrifen.Service.Utilities;
    using Providers.Users;

    public class UserTrackingBuilder : IUserTrackingBuilder
    {
        private readonly IUserTrackingProvider _userTrackingProvider;
        private readonly IUserTrackingFactory _userTrackingFactory;
        private readonly IUserTrackingUpdater _userTrackingUpdater;

        /// <summary>
        /// The three collaborators come from the shared Unity container once, when the builder is
        /// created.
        /// </summary>
        public UserTrackingBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _userTrackingProvider = container.Resolve<IUserTrackingProvider>();
            _userTrackingFactory = container.Resolve<IUserTrackingFactory>();
            _userTrackingUpdater = container.Resolve<IUserTrackingUpdater>();
        }

        public void InviteContactsAddClosingEvent(string userid)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new System.ArgumentNullException(nameof(userid));
            }

            var user = GetUserTracking(userid);
            // Relies on InviteContactsDialog being set on the record, which the factory does for
            // new records. A count of 2 becomes 3, and the record is saved.
            user.InviteContactsDialog.ClosingEventCount++;

            _userTrackingUpdater.Update(user);
        }

        public void InviteContactAddDisplayed(string userid)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new System.ArgumentNullException(nameof(userid));
            }

            var user = GetUserTracking(userid);
            user.InviteContactsDialog.TimesDisplayed++;

            _userTrackingUpdater.Update(user);
        }

        public void InviteContactPutNeverToAsk(string userid)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new System.ArgumentNullException(nameof(userid));
            }

            var user = GetUserTracking(userid);
            // Flags are set to true and never cleared by this class, so repeated calls only save
            // the record again.
            user.InviteContactsDialog.NeverToAsk = true;

            _userTrackingUpdater.Update(user);
        }

        public void CatInvestPutNeverToAsk(string userid)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new System.ArgumentNullException(nameof(userid));
            }

            var user = GetUserTracking(userid);
            user.CatInvestNeverAsk = true;

            _userTrackingUpdater.Update(user);
        }

        public void TagInvestPutNeverToAsk(string userid)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new System.ArgumentNullException(nameof(userid));
            }

            var user = GetUserTracking(userid);
            user.TagInvestNeverAsk = true;

            _userTrackingUpdater.Update(user);
        }

        /// <summary>
        /// Falls back to the factory when the provider returns null, so an unknown id gets the
        /// factory's new record instead of null.
        /// </summary>
        private UserTracking GetUserTracking(string userid)
        {
            var user = _userTrackingProvider.GetUser(userid);
            if (user == null)
            {
                user = _userTrackingFactory.Create(userid);
            }

            return user;
        }
    }
}
