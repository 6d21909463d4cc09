/*
 * Exercises the comment and like builders resolved from the shared Unity container against a
 * Cinema that the tests never save; each test checks both what the builder did to the Cinema and
 * what is read back.
 */
namespace Common.Tests
{
    using System;
    using Unity;
    using Unity.Resolution;
    using Containers;
    using SharedObject.Cinemas;
    using Updaters.Notes;
    using Xunit;

    public class NotesTests
    {
        private readonly IUnityContainer _container = UnityContainerCommon.GetContainer();

        [Fact]
        public void CommentIsAddedReadBackAndRemoved()
        {
            var cinema = new Cinema { Link = "dune" };
            var comment = _container.Resolve<ICommentFactory>().CreateComment("ana", "superbe");
            var builder = _container.Resolve<IElementCommentBuilder>();
            builder.AddComment(cinema, comment);
            builder.AddComment(cinema, _container.Resolve<ICommentFactory>().CreateComment("bob", "long"));

            // ParameterOverride fills the provider's constructor parameter named commentables with
            // this cinema, so the provider reads the comments the builder just added.
            var provider = _container.Resolve<ILocalCommentProvider>(new ParameterOverride("commentables", cinema));
            Assert.Equal("superbe", provider.GetComment(comment.Id).Comment);
            Assert.Equal(comment.Id, Assert.Single(provider.GetComments("ana")).Id);

            builder.RemoveComment(cinema, comment.Id);
            // A removed id yields null rather than an exception, and bob's comment stays in place.
            Assert.Null(provider.GetComment(comment.Id));
            Assert.Single(cinema.Comments);
            // Even an empty, non-null text is rejected with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => _container.Resolve<ICommentFactory>().CreateComment("ana", ""));
        }

        [Fact]
        public void LikeIsAddedOnceAndRemoved()
        {
            var cinema = new Cinema { Link = "dune" };
            var builder = _container.Resolve<IElementLikeBuilder>();
            builder.BuildLike(cinema, "ana", true);
            // A second like from the same user adds nothing, so the count is two, one each for ana
            // and bob.
            builder.BuildLike(cinema, "ana", true);
            builder.BuildLike(cinema, "bob", true);
            Assert.Equal(2, cinema.Likes.Count);

            builder.BuildLike(cinema, "ana", false);
            Assert.Equal("bob", Assert.Single(cinema.Likes).Liker);
        }
    }
}
