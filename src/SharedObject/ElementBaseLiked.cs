namespace Common.SharedObject
{
    /// <summary>
    /// A user's degree of liking for an element, with an optional comment.
    /// </summary>
    public class ElementBaseLiked
    {
        public int Degree { get; set; }

        public string Comment { get; set; }
    }
}
