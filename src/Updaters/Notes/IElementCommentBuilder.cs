namespace Common.Updaters.Notes
{
    using System;
    using SharedObject;

    public interface IElementCommentBuilder
    {
        void AddComment(ICommentables element, LocalComment localComment);

        void RemoveComment(ICommentables element, Guid commentId);
    }
}
