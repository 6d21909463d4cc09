namespace Common.SharedObject.Conversations
{
    using System.Collections.Generic;

    /// <summary>
    /// A user's document: its follows and the movies it liked.
    /// </summary>
    public class UserConversations
    {
        public string Id { get; set; }

        public Subscribtions.UserSubscribtions Subscribtions { get; set; }

        public List<MovieLiked> MoviesLiked { get; set; }
    }
}
