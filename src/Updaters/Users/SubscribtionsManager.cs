/*
 * Creates and removes a follow link between two users. Both identifiers are checked and looked up
 * first, and a missing user throws NotFoundException before anything is written. The link is
 * stored on both sides: the follower's subscriptions get the followed user's Id, and the followed
 * user's subscribers get the follower's Id. Each side is written through its own
 * SubscriptionHandler. Subscribe then sends an email for the follower, and Unsubscribe sends none.
 */
namespace Common.Updaters.Users
{
    using System;
    using Unity;
    using Unity.Resolution;
    using Containers;
    using Email.Service;
    using Evrifen.Service.Utilities;
    using OpenQA.Selenium;
    using Providers.Users;
    using SharedObject;
    using SharedObject.Conversations;

    public class SubscribtionsManager : ISubscribtionsManager
    {
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;

        /// <summary>
        /// Both dependencies are resolved once here and reused for every call, so the same updater
        /// saves both sides of a link.
        /// </summary>
        public SubscribtionsManager()
        {
            _userProvider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
            _userUpdater = UnityContainerCommon.GetContainer().Resolve<IUserUpdater>();
        }

        public void Subscribe(string subscriber, string subscription)
        {
            if (subscriber.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(subscriber));
            }

            if (subscription.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(subscription));
            }

            // Users are found by the identifier passed in, but the lists store each found user's
            // Id.
            var subscriberUser = _userProvider.GetUserByIdentifier(subscriber);

            if (subscriberUser == null)
            {
                throw new NotFoundException($"subscriber with id {subscriber}");
            }

            var subscriptionUser = _userProvider.GetUserByIdentifier(subscription);

            if (subscriptionUser == null)
            {
                throw new NotFoundException($"subscription with id {subscription}");
            }

            // "user" and "userUpdater" are the parameter names of SubscriptionHandler's
            // constructor, which is how Unity hands it this user. The follower's side is saved
            // first, so if the second save throws, the first stays written.
            UnityContainerCommon.GetContainer().Resolve<ISubscriptionHandler>(
                new ParameterOverride("user", subscriberUser), new ParameterOverride("userUpdater", _userUpdater))
                .AddSubscriptions(subscriptionUser.Id);

            UnityContainerCommon.GetContainer().Resolve<ISubscriptionHandler>(
                new ParameterOverride("user", subscriptionUser), new ParameterOverride("userUpdater", _userUpdater))
                .AddSubscriber(subscriberUser.Id);

            EmailManager.Instance.SendClientSiteFollowedEmailMessage(subscriberUser);
        }

        public void Unsubscribe(string subscriber, string subscription)
        {
            if (subscriber.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(subscriber));
            }

            if (subscription.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(subscription));
            }

            var subscriberUser = _userProvider.GetUserByIdentifier(subscriber);

            if (subscriberUser == null)
            {
                throw new NotFoundException($"subscriber with id {subscriber}");
            }

            var subscriptionUser = _userProvider.GetUserByIdentifier(subscription);

            if (subscriptionUser == null)
            {
                throw new NotFoundException($"subscription with id {subscription}");
            }

            // Removal mirrors Subscribe in the same order. Removing a link that does not exist
            // still saves both users.
            UnityContainerCommon.GetContainer().Resolve<ISubscriptionHandler>(
                new ParameterOverride("user", subscriberUser), new ParameterOverride("userUpdater", _userUpdater))
                .RemoveSubscriptions(subscriptionUser.Id);

            UnityContainerCommon.GetContainer().Resolve<ISubscriptionHandler>(
                new ParameterOverride("user", subscriptionUser), new ParameterOverride("userUpdater", _userUpdater))
                .RemoveSubscriber(subscriberUser.Id);
        }
    }
}
