namespace Common.SharedObject.Cinemas
{
    using System.Collections.Generic;

    /// <summary>
    /// One user's note, with the comments made on it.
    /// </summary>
    public class EvaluateItem : ICommentables
    {
        public string Noter { get; set; }

        public int Note { get; set; }

        public List<LocalComment> Comments { get; set; }
    }
}
