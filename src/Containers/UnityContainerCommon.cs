namespace Common.Containers
{
    using System;
    using Unity;
    using Providers.Users;
    using Updaters.Comments;
    using Updaters.Likers;
    using Updaters.Notes;
    using Updaters.Persons;
    using Updaters.Series;
    using Updaters.Users;

    /// <summary>
    /// The library's one container, built on first use, mapping each interface to its class. The
    /// person and series likers and comment handlers are named "person" and "series".
    /// </summary>
    public static class UnityContainerCommon
    {
        private static readonly Lazy<IUnityContainer> Container = new Lazy<IUnityContainer>(Build);

        public static IUnityContainer GetContainer()
        {
            return Container.Value;
        }

        private static IUnityContainer Build()
        {
            return new UnityContainer()
                .RegisterType<ICommentFactory, CommentFactory>()
                .RegisterType<IElementCommentBuilder, ElementCommentBuilder>()
                .RegisterType<IElementLikeBuilder, ElementLikeBuilder>()
                .RegisterType<ILikeFactory, LikeFactory>()
                .RegisterType<ILocalCommentProvider, LocalCommentProvider>()
                .RegisterType<ISubscribtionsManager, SubscribtionsManager>()
                .RegisterType<ISubscriptionHandler, SubscriptionHandler>()
                .RegisterType<IUserUpdater, UserUpdater>()
                .RegisterType<IUserTrackingBuilder, UserTrackingBuilder>()
                .RegisterType<IUserTrackingFactory, UserTrackingFactory>()
                .RegisterType<IUserTrackingUpdater, UserTrackingUpdater>()
                .RegisterType<IUserProvider, UserProvider>()
                .RegisterType<IUserTrackingProvider, UserTrackingProvider>()
                .RegisterType<IEntityLiker, PersonLiker>("person")
                .RegisterType<IEntityLiker, SeriesLiker>("series")
                .RegisterType<IEntityCommentHandler, PersonCommentHandler>("person")
                .RegisterType<IEntityCommentHandler, SeriesCommentHandler>("series");
        }
    }
}
