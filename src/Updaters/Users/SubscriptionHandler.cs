/*
 * Edits the follow lists of one user and saves the user after each edit. The constructor makes
 * sure Subscribtions exists, which the add methods rely on. Those methods create the nested Users
 * container and list when missing, and add a contact only once. The remove methods tolerate any
 * missing level. Every method calls UpdateUser, even when nothing changed.
 */
namespace Common.Updaters.Users
{
    using System.Linq;
    using SharedObject.Conversations;

    public class SubscriptionHandler : ISubscriptionHandler
    {
        private readonly UserConversations _user;
        private readonly IUserUpdater _userUpdater;
        public SubscriptionHandler(UserConversations user, IUserUpdater userUpdater)
        {
            _userUpdater = userUpdater;
            _user = user;

            if (_user.Subscribtions == null)
            {
                _user.Subscribtions = new Subscribtions.UserSubscribtions();
            }
        }

        public void AddSubscriber(string contact)
        {
            if (_user.Subscribtions.Users == null)
            {
                _user.Subscribtions.Users = new Subscribtions.SubscribtionItems();
            }

            if (_user.Subscribtions.Users.Subscribers == null)
            {
                _user.Subscribtions.Users.Subscribers = new System.Collections.Generic.List<string>();
            }

            // A contact already present is not added again. Calling AddSubscriber twice with "u1"
            // leaves one "u1", yet the user is saved twice.
            if (_user.Subscribtions.Users.Subscribers.All(a => a != contact))
            {
                _user.Subscribtions.Users.Subscribers.Add(contact);
            }
            _userUpdater.UpdateUser(_user);
        }

        public void RemoveSubscriber(string contact)
        {
            // List.Remove drops only the first match, which is enough because the add methods
            // never store duplicates. When a level is null, nothing is removed but the save still
            // runs.
            _user.Subscribtions?.Users?.Subscribers?.Remove(contact);
            _userUpdater.UpdateUser(_user);
        }

        public void AddSubscriptions(string contact)
        {
            if (_user.Subscribtions.Users == null)
            {
                _user.Subscribtions.Users = new Subscribtions.SubscribtionItems();
            }

            if (_user.Subscribtions.Users.Subscriptions == null)
            {
                _user.Subscribtions.Users.Subscriptions = new System.Collections.Generic.List<string>();
            }

            if (_user.Subscribtions.Users.Subscriptions.All(a => a != contact))
            {
                _user.Subscribtions.Users.Subscriptions.Add(contact);
            }
            _userUpdater.UpdateUser(_user);
        }

        public void RemoveSubscriptions(string contact)
        {
            _user.Subscribtions?.Users?.Subscriptions?.Remove(contact);
            _userUpdater.UpdateUser(_user);
        }
    }
}
