namespace Common.Updaters.Comments
{
    using System;
    using SharedObject;

    public interface IEntityCommentHandler
    {
        LocalComment AddComment(string identifier, string entityId, string comment);

        void Remove(Guid id, string entityId);

        LocalComment AddCommentToComment(string entityId, Guid commentParentId, string commentator, string comment);

        void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId);
    }
}
