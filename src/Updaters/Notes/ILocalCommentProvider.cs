namespace Common.Updaters.Notes
{
    using System;
    using System.Collections.Generic;
    using SharedObject;

    public interface ILocalCommentProvider
    {
        LocalComment GetComment(Guid commentId);

        List<LocalComment> GetComments(string commentator);
    }
}
