namespace Common.Datas.CollectionFactories
{
    using System.Collections.Generic;
    using System.Linq;
    using MongoDB.Driver;
    using SharedObject.Cinemas;

    public class CinemaFactory : CollectionFactory<Cinema>
    {
        public CinemaFactory(IMongoDatabase database)
            : base(database, "cinemas")
        {
        }

        public List<Cinema> GetItems()
        {
            return GetAll();
        }

        public IQueryable<Cinema> GetCollectionQuery()
        {
            return Collection.AsQueryable();
        }

        public void SaveCinema(Cinema cinema)
        {
            Save(cinema.GetLink(), cinema);
        }
    }
}
