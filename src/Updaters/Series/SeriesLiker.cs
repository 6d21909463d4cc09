/*
 * Both methods throw NotSupportedException, so liking or disliking a series through this
 * IEntityLiker always fails.
 */
namespace Common.Updaters.Series
{
    using System;
    using Likers;

    public class SeriesLiker : IEntityLiker
    {
        public void Dislike(string identifier, string entityId)
        {
            throw new NotSupportedException();
        }

        public void Like(string identifier, string entityId)
        {
            throw new NotSupportedException();
        }
    }
}
