/*
 * Reads comments from one ICommentables held by reference, so comments added later are seen. The
 * constructor rejects an element whose list is null. GetComment returns null for an unknown id.
 * GetComments matches the commentator exactly, case included, and returns a new list.
 */
namespace Common.Updaters.Notes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SharedObject;

    public class LocalCommentProvider : ILocalCommentProvider
    {
        private readonly ICommentables _commentables;

        public LocalCommentProvider(ICommentables commentables)
        {
            if (commentables.Comments == null) throw new ArgumentNullException(nameof(commentables.Comments));

            _commentables = commentables;
        }

        public LocalComment GetComment(Guid commentId)
        {
            return _commentables.Comments.FirstOrDefault(a => a.Id == commentId);
        }

        public List<LocalComment> GetComments(string commentator)
        {
            return _commentables.Comments.Where(a => a.Commentator == commentator).ToList();
        }
    }
}
