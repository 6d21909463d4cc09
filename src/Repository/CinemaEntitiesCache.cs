/*
 * Caches Cinema entries in one lazily created set, filled from the Mongo cinema collection when it
 * is constructed. LocalUpdate runs through the base Update and reads the cinemas in a release
 * window. It keeps the 200 with the highest SeanceNumber and hands each one to UpdateItem, which
 * replaces any entry with the same link. It returns one line per refreshed movie.
 */
namespace Common.Repository
{
    using System;
    using System.Linq;
    using Datas;
    using SharedObject.Cinemas;
    using MoreLinq;

    public sealed class CinemaEntitiesCache : EntitiesCache<Cinema>
    {
        private static readonly Lazy<CinemaEntitiesCache> Lazy = new Lazy<CinemaEntitiesCache>(() => new CinemaEntitiesCache());

        public static CinemaEntitiesCache Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        public CinemaEntitiesCache()
        {
            if (Count == 0)
            {
                UnionWith(MongoContext.Instance.CinemaFactory.GetItems());
            }
        }

        protected override string LocalUpdate()
        {
            // Both bounds come from the local clock and are inclusive. A cinema released seven
            // months ago, or four months ahead, is left out and keeps whatever copy the cache
            // already holds.
            var minDate = DateTime.Now.AddMonths(-6);
            var maxDate = DateTime.Now.AddMonths(3);
            Message = null;

            MongoContext.Instance.CinemaFactory
                        .GetCollectionQuery()
                        .Where(a => a.ReleaseDate >= minDate && a.ReleaseDate <= maxDate)
                        .OrderByDescending(a => a.SeanceNumber)
                        .Skip(0)
                        .Take(200)
                        .ToList()
                        .AsParallel()
                        .ForEach(
                                 item =>
                                 {
                                     UpdateItem(item);
                                     Message += $"{item.Movie.Name} updated \r\n";
                                 });

            return Message;
        }
    }
}
