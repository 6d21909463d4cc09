namespace Common.SharedObject
{
    /// <summary>
    /// A movie, named by its link, that a user liked.
    /// </summary>
    public class MovieLiked : ElementBaseLiked, IAddableToUserElements
    {
        public string MovieLink { get; set; }
    }
}
