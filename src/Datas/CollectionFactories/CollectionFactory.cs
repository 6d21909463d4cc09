namespace Common.Datas.CollectionFactories
{
    using System.Collections.Generic;
    using MongoDB.Driver;

    /// <summary>
    /// Wraps one collection. A save replaces the document with the same _id, or inserts it when
    /// there is none.
    /// </summary>
    public abstract class CollectionFactory<T>
    {
        protected readonly IMongoCollection<T> Collection;

        protected CollectionFactory(IMongoDatabase database, string name)
        {
            Collection = database.GetCollection<T>(name);
        }

        protected List<T> GetAll()
        {
            return Collection.Find(Builders<T>.Filter.Empty).ToList();
        }

        /// <summary>
        /// Returns null when no document has that id.
        /// </summary>
        protected T Get(string id)
        {
            return Collection.Find(Builders<T>.Filter.Eq("_id", id)).FirstOrDefault();
        }

        protected void Save(string id, T item)
        {
            Collection.ReplaceOne(Builders<T>.Filter.Eq("_id", id), item, new ReplaceOptions { IsUpsert = true });
        }
    }
}
