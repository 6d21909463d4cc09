namespace Common.SharedObject
{
    using System.Collections.Generic;

    public interface ICommentables
    {
        List<LocalComment> Comments { get; set; }
    }
}
