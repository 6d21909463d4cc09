/*
 * Runs MovieEvaluatorActorGamesRepositoryPusher against the fixture's MongoDB server: a first
 * rating of an actor is saved, and a second rating by the same user replaces the note but keeps
 * the earlier comment.
 */
namespace Common.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Datas;
    using Repository;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;
    using SharedObject.PersonBases;
    using Updaters.Notes;
    using Xunit;

    [Collection("servers")]
    public class RatingTests
    {
        [Fact]
        public void ActorRatingIsStoredThenOnlyItsNoteReplaced()
        {
            var cinema = new Cinema
            {
                Link = "alien",
                ReleaseDate = DateTime.Now.AddYears(-40),
                Movie = new Movie { Name = "Alien", Actors = new List<Actor> { new Actor { Link = "weaver" } } }
            };
            MongoContext.Instance.CinemaFactory.SaveCinema(cinema);
            var user = new UserConversations { Id = "eve" };
            var weaver = new PersonBase { Link = "weaver" };

            new MovieEvaluatorActorGamesRepositoryPusher(user, new RoleLiked { Person = weaver, Degree = 4, Comment = "immense" }, cinema).Push();
            var second = new MovieEvaluatorActorGamesRepositoryPusher(user, new RoleLiked { Person = weaver, Degree = 2, Comment = "bof" }, cinema);
            // The second pusher's provider already sees the first comment at construction, before
            // its own Push.
            Assert.Equal("immense", Assert.Single(second.LocalCommentProvider.GetComments("eve")).Comment);
            second.Push();

            var stored = MongoContext.Instance.CinemaFactory.GetItems().Single(a => a.Link == "alien");
            var item = Assert.Single(stored.Movie.Actors.Single().EvaluateElement.Items);
            // One item remains for eve, with note 2 from the second rating but comment immense
            // from the first, not bof.
            Assert.Equal((2, "eve", "immense"), (item.Note, item.Noter, Assert.Single(item.Comments).Comment));
            // Assert.Same requires that the cache holds this very cinema object, not a copy.
            Assert.Same(cinema, CinemaEntitiesCache.Instance.Single(a => a.Link == "alien"));
            // A person not among the film's actors makes the constructor throw exactly Exception,
            // since Assert.Throws does not accept a subtype.
            Assert.Throws<Exception>(() => new MovieEvaluatorActorGamesRepositoryPusher(user, new RoleLiked { Person = new PersonBase { Link = "nobody" } }, cinema));
        }
    }
}
