namespace Common.Updaters.Notes
{
    using System.Collections.Generic;
    using Unity;
    using Containers;
    using SharedObject;
    using SharedObject.Conversations;
    using Users;

    public class RepositoryUserMoviesPusher : RepositoryPusher
    {
        private readonly UserConversations _user;
        private readonly MovieLiked _movieLiked;
        private readonly IUserUpdater _userUpdater;

        public RepositoryUserMoviesPusher(UserConversations user, MovieLiked movieLiked)
        {
            _user = user;
            _movieLiked = movieLiked;
            _userUpdater = UnityContainerCommon.GetContainer().Resolve<IUserUpdater>();
        }

        /// <summary>
        /// Keeps one entry a movie: a later like replaces the earlier one. The user is then saved.
        /// </summary>
        public override void Push()
        {
            if (_user.MoviesLiked == null)
            {
                _user.MoviesLiked = new List<MovieLiked>();
            }

            _user.MoviesLiked.RemoveAll(a => a.MovieLink == _movieLiked.MovieLink);
            _user.MoviesLiked.Add(_movieLiked);
            _userUpdater.UpdateUser(_user);
        }
    }
}
