/*
 * Maps an element's runtime type to a delegate that builds its RepositoryPusher, through one
 * shared instance. Only MovieLiked is registered, and it yields a RepositoryUserMoviesPusher.
 */
namespace Evrifen.Bot.UI.Dialog.Form.RepositoryHandlers
{
    using System;
    using System.Collections.Generic;
    using Common.SharedObject;
    using Common.SharedObject.Conversations;
    using Common.Updaters.Notes;

    public class RepositoryPusherFaric : Dictionary<Type, Func<UserConversations, IAddableToUserElements, RepositoryPusher>>
    {
        public static RepositoryPusherFaric Instance { get; } = new RepositoryPusherFaric();

        private RepositoryPusherFaric()
        {
            Add(typeof(MovieLiked), (user, element) => new RepositoryUserMoviesPusher(user, element as MovieLiked));
        }

        public RepositoryPusher Get(UserConversations user, IAddableToUserElements element)
        {
            // The lookup uses the exact runtime type, so a subclass of MovieLiked or any
            // unregistered type makes the indexer throw KeyNotFoundException. A null element
            // throws before the lookup.
            var factory = this[element.GetType()];
            return factory(user, element);
        }
    }
}
