/*
 * Creates a Like for the given liker, stamped with the local time. The liker is not checked.
 */
namespace Common.Updaters.Notes
{
    using System;
    using Common.SharedObject;
    using Datas;

    public class LikeFactory : ILikeFactory
    {
        public Like Create(string liker)
        {
            return new Like
                {
                    Liker = liker,
                    Date = DateTime.Now
                };
        }
    }
}
