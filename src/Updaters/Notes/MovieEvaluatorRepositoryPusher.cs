namespace Common.Updaters.Notes
{
    using Datas;
    using Repository;
    using SharedObject;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    /// <summary>
    /// Base of the pushers storing a user's rating of a part of a movie.
    /// </summary>
    public abstract class MovieEvaluatorRepositoryPusher : RepositoryPusher
    {
        private readonly Cinema _cinema;

        protected MovieEvaluatorRepositoryPusher(UserConversations user, ElementBaseLiked element, Cinema cinema)
        {
            User = user;
            ElementLiked = element;
            _cinema = cinema;
            Movie = cinema.Movie;
        }

        public UserConversations User { get; }

        public ElementBaseLiked ElementLiked { get; }

        public Movie Movie { get; }

        /// <summary>
        /// The user's earlier rating, or null.
        /// </summary>
        public EvaluateItem ElementToEvaluate { get; protected set; }

        public ILocalCommentProvider LocalCommentProvider { get; protected set; }

        protected abstract EvaluateItem GetItemToEvaluate();

        /// <summary>
        /// Saves the cinema and replaces it in the cinema cache.
        /// </summary>
        protected void Commit()
        {
            MongoContext.Instance.CinemaFactory.SaveCinema(_cinema);
            CinemaEntitiesCache.Instance.UpdateItem(_cinema);
        }
    }
}
