/*
 * Tests user updaters over the fixture's MongoDB and SMTP servers: following between users, dialog
 * tracking counters and flags, and stored liked movies; each test reads back through MongoContext
 * or a provider.
 */
namespace Common.Tests
{
    using System;
    using System.Collections.Generic;
    using Unity;
    using Containers;
    using Datas;
    using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;
    using Evrifen.Bot.UI.Dialog.Form.RepositoryHandlers;
    using OpenQA.Selenium;
    using Providers.Users;
    using SharedObject;
    using SharedObject.Conversations;
    using Updaters.Users;
    using Xunit;

    [Collection("servers")]
    public class UsersTests
    {
        private readonly ServersFixture _fixture;
        private readonly IUnityContainer _container = UnityContainerCommon.GetContainer();

        public UsersTests(ServersFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void FollowIsStoredOnBothUsersMailedAndRemoved()
        {
            var users = MongoContext.Instance.UserConversationFactory;
            users.UpdateUser(new UserConversations { Id = "ana" });
            users.UpdateUser(new UserConversations { Id = "bob" });
            var manager = _container.Resolve<ISubscribtionsManager>();

            manager.Subscribe("ana", "bob");
            Assert.Equal(new[] { "bob" }, users.GetUser("ana").Subscribtions.Users.Subscriptions);
            Assert.Equal(new[] { "ana" }, users.GetUser("bob").Subscribtions.Users.Subscribers);
            // Subscribing stores the link on both users and sends one mail; the SMTP message queue
            // is shared by the whole collection, so Assert.Single holds only while no other test
            // here sends mail.
            Assert.Contains("User ana followed", Assert.Single(_fixture.Smtp.Messages));

            manager.Unsubscribe("ana", "bob");
            Assert.Empty(users.GetUser("ana").Subscribtions.Users.Subscriptions);
            Assert.Empty(users.GetUser("bob").Subscribtions.Users.Subscribers);

            // Following an unknown user throws NotFoundException naming that user, leaves the
            // follower's list empty and creates no record for the missing id.
            Assert.Contains("nobody", Assert.Throws<NotFoundException>(() => manager.Subscribe("ana", "nobody")).Message);
            Assert.Empty(users.GetUser("ana").Subscribtions.Users.Subscriptions);
            Assert.Null(users.GetUser("nobody"));
        }

        [Fact]
        public void TrackingCountersAndFlagsAreStored()
        {
            var builder = _container.Resolve<IUserTrackingBuilder>();
            builder.InviteContactAddDisplayed("carl");
            // Two calls are expected to give TimesDisplayed 2, so each call adds one.
            builder.InviteContactAddDisplayed("carl");
            builder.InviteContactsAddClosingEvent("carl");
            builder.InviteContactPutNeverToAsk("carl");
            builder.CatInvestPutNeverToAsk("carl");
            builder.TagInvestPutNeverToAsk("carl");

            var tracking = _container.Resolve<IUserTrackingProvider>().GetUser("carl");
            var dialog = tracking.InviteContactsDialog;
            Assert.Equal((2, 1, true, true, true), (dialog.TimesDisplayed, dialog.ClosingEventCount, dialog.NeverToAsk, tracking.CatInvestNeverAsk, tracking.TagInvestNeverAsk));
            // An empty user id is rejected with ArgumentNullException, as with CreateComment's
            // empty text.
            Assert.Throws<ArgumentNullException>(() => builder.TagInvestPutNeverToAsk(""));
        }

        [Fact]
        public void LikedMovieIsStoredOnceAMovie()
        {
            var user = new UserConversations { Id = "dina" };
            // Both likes target the same MovieLink, so the second Push replaces the first: one
            // entry remains, with degree 5.
            RepositoryPusherFaric.Instance.Get(user, new MovieLiked { MovieLink = "dune", Degree = 3 }).Push();
            RepositoryPusherFaric.Instance.Get(user, new MovieLiked { MovieLink = "dune", Degree = 5 }).Push();

            var stored = MongoContext.Instance.UserConversationFactory.GetUser("dina");
            Assert.Equal(5, Assert.Single(stored.MoviesLiked).Degree);
            // No pusher is found for a UserMoviePropaged item, and Get throws KeyNotFoundException
            // rather than returning null.
            Assert.Throws<KeyNotFoundException>(() => RepositoryPusherFaric.Instance.Get(user, new UserMoviePropaged()));
        }
    }
}
