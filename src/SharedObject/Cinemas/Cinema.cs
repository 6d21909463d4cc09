namespace Common.SharedObject.Cinemas
{
    using System;
    using System.Collections.Generic;
    using MongoDB.Bson.Serialization.Attributes;

    /// <summary>
    /// A movie on show, stored under its link; users like and comment on it.
    /// </summary>
    public class Cinema : ILinkable, ILikeables, ICommentables
    {
        [BsonId]
        public string Link { get; set; }

        public DateTime ReleaseDate { get; set; }

        public int SeanceNumber { get; set; }

        public Movie Movie { get; set; }

        public List<Like> Likes { get; set; }

        public List<LocalComment> Comments { get; set; }

        public string GetLink()
        {
            return Link;
        }
    }
}
