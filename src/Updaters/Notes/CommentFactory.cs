/*
 * Builds a LocalComment with a new Guid and the local time. A null or empty commentator or text is
 * rejected with ArgumentNullException, and that includes the empty string.
 */
namespace Common.Updaters.Notes
{
    using System;
    using SharedObject;
    using Datas;
    using Evrifen.Service.Utilities;

    public class CommentFactory : ICommentFactory
    {
        public LocalComment CreateComment(string commentator, string comment)
        {
            if (commentator.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(commentator));
            }

            if (comment.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(comment));
            }
            return new LocalComment { Id = Guid.NewGuid(), Comment = comment, Commentator = commentator, Date = DateTime.Now };
        }
    }
}
