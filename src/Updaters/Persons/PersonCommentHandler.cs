/*
 * Every member throws NotSupportedException. Routing person comments through this
 * IEntityCommentHandler therefore fails on the first call, and nothing is added or removed.
 */
namespace Common.Updaters.Persons
{
    using System;
    using Comments;
    using SharedObject;

    public class PersonCommentHandler : IEntityCommentHandler
    {
        public LocalComment AddComment(string identifier, string entityId, string comment)
        {
            throw new NotSupportedException();
        }

        public void Remove(Guid id, string entityId)
        {
            throw new NotSupportedException();
        }

        public LocalComment AddCommentToComment(string entityId, Guid commentParentId, string commentator,
            string comment)
        {
            throw new NotSupportedException();
        }

        public void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId)
        {
            throw new NotSupportedException();
        }
    }
}
