/*
 * Adds or removes LocalComment entries on any ICommentables. Adding creates the list when it is
 * missing and never checks for duplicates, so a comment added twice appears twice. Removing needs
 * an existing list and drops every entry with the given id, doing nothing when none matches.
 */
namespace Common.Updaters.Notes
{
    using System;
    using System.Collections.Generic;
    using SharedObject;

    public class ElementCommentBuilder : IElementCommentBuilder
    {
        public void AddComment(ICommentables element, LocalComment localComment)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));

            if (localComment == null) throw new ArgumentNullException(nameof(localComment));

            if (element.Comments == null)
            {
                element.Comments = new List<LocalComment>();
            }

            element.Comments.Add(localComment);
        }

        public void RemoveComment(ICommentables element, Guid commentId)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));

            if (element.Comments == null) throw new ArgumentNullException(nameof(element.Comments));

            element.Comments.RemoveAll(a => a.Id == commentId);
        }
    }
}
