namespace Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Common.Containers;
    using Common.Datas;
    using Common.Providers.Users;
    using Common.Repository;
    using Common.SharedObject;
    using Common.SharedObject.Cinemas;
    using Common.SharedObject.Conversations;
    using Common.SharedObject.PersonBases;
    using Common.Updaters.Notes;
    using Common.Updaters.Users;
    using Evrifen.Bot.UI.Dialog.Form.RepositoryHandlers;
    using MongoDB.Driver;
    using Unity;
    using Unity.Resolution;

    /// <summary>
    /// Stores a few cinemas, people and users in the database of EVRIFEN_MONGO_URL, then runs each
    /// job of the library once and prints what came back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var context = MongoContext.Instance;
            var container = UnityContainerCommon.GetContainer();
            var dune = new Cinema
            {
                Link = "dune", ReleaseDate = DateTime.Now.AddMonths(-1), SeanceNumber = 120,
                Movie = new Movie { Name = "Dune", Actors = new List<Actor> { new Actor { Link = "chalamet" }, new Actor { Link = "zendaya" } } }
            };
            context.CinemaFactory.SaveCinema(dune);
            context.CinemaFactory.SaveCinema(new Cinema { Link = "wonka", ReleaseDate = DateTime.Now, SeanceNumber = 80, Movie = new Movie { Name = "Wonka" } });
            context.CinemaFactory.SaveCinema(new Cinema { Link = "alien", ReleaseDate = new DateTime(1979, 9, 12), Movie = new Movie { Name = "Alien" } });
            var url = new MongoUrl(Environment.GetEnvironmentVariable("EVRIFEN_MONGO_URL") ?? "mongodb://localhost:27017/evrifen");
            new MongoClient(url).GetDatabase(url.DatabaseName).GetCollection<PersonBase>("persons").InsertMany(new[]
            {
                new PersonBase { Link = "seydoux", FullName = "Léa Seydoux" }, new PersonBase { Link = "drucker", FullName = "Léa Drucker" },
                new PersonBase { Link = "zendaya", FullName = "Zendaya" }
            });
            context.UserConversationFactory.UpdateUser(new UserConversations { Id = "ana" });
            context.UserConversationFactory.UpdateUser(new UserConversations { Id = "bob" });

            Console.WriteLine($"Cinema cache update:\n{RepositoryUpdater.Update()}");
            Console.WriteLine($"People named 'léa': {string.Join(", ", PersonBaseEntitiesCache.Instance.GetPersonsbyName("léa").Select(a => a.FullName))}");

            var comment = container.Resolve<ICommentFactory>().CreateComment("ana", "Superbe !");
            container.Resolve<IElementCommentBuilder>().AddComment(dune, comment);
            var read = container.Resolve<ILocalCommentProvider>(new ParameterOverride("commentables", dune)).GetComment(comment.Id);
            Console.WriteLine($"Comment on Dune read back: {read.Commentator}: {read.Comment}");

            container.Resolve<IElementLikeBuilder>().BuildLike(dune, "bob", true);
            Console.WriteLine($"Dune liked by: {string.Join(", ", dune.Likes.Select(a => a.Liker))}");

            container.Resolve<ISubscribtionsManager>().Subscribe("ana", "bob");
            var bob = container.Resolve<IUserProvider>().GetUserByIdentifier("bob");
            Console.WriteLine($"bob followed by: {string.Join(", ", bob.Subscribtions.Users.Subscribers)} (the SMTP stand-in prints the mail)");

            var tracking = container.Resolve<IUserTrackingBuilder>();
            tracking.InviteContactAddDisplayed("ana");
            tracking.InviteContactsAddClosingEvent("ana");
            var dialog = container.Resolve<IUserTrackingProvider>().GetUser("ana").InviteContactsDialog;
            Console.WriteLine($"Invite-contacts dialog of ana: shown {dialog.TimesDisplayed}, closed {dialog.ClosingEventCount}");

            RepositoryPusherFaric.Instance.Get(bob, new MovieLiked { MovieLink = "dune", Degree = 5 }).Push();
            var liked = context.UserConversationFactory.GetUser("bob").MoviesLiked.Single();
            Console.WriteLine($"Movie liked by bob: {liked.MovieLink} ({liked.Degree})");

            new MovieEvaluatorActorGamesRepositoryPusher(bob, new RoleLiked { Person = new PersonBase { Link = "zendaya" }, Degree = 4, Comment = "Magnétique" }, dune).Push();
            var rating = context.CinemaFactory.GetItems().Single(a => a.Link == "dune").Movie.Actors.Single(a => a.Link == "zendaya").EvaluateElement.Items.Single();
            Console.WriteLine($"Role of zendaya in Dune rated by {rating.Noter}: {rating.Note}, \"{rating.Comments.Single().Comment}\"");

            Console.WriteLine($"Genre 'aventure': {CategoriesQuestions.Instance.Entities["aventure"]}");
        }
    }
}
