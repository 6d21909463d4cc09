namespace Common.Datas
{
    using System;
    using CollectionFactories;
    using CollectionFactories.Users;
    using MongoDB.Driver;

    /// <summary>
    /// The library's one client and database, from the connection string in EVRIFEN_MONGO_URL
    /// (default mongodb://localhost:27017/evrifen).
    /// </summary>
    public sealed class MongoContext
    {
        private static readonly Lazy<MongoContext> Lazy = new Lazy<MongoContext>(() => new MongoContext());

        public static MongoContext Instance => Lazy.Value;

        private MongoContext()
        {
            var url = new MongoUrl(Environment.GetEnvironmentVariable("EVRIFEN_MONGO_URL") ?? "mongodb://localhost:27017/evrifen");
            var database = new MongoClient(url).GetDatabase(url.DatabaseName ?? "evrifen");
            CinemaFactory = new CinemaFactory(database);
            PersonBaseFactory = new PersonBaseFactory(database);
            UserConversationFactory = new UserConversationFactory(database);
            UserTracking = new UserTrackingCollectionFactory(database);
        }

        public CinemaFactory CinemaFactory { get; }

        public PersonBaseFactory PersonBaseFactory { get; }

        public UserConversationFactory UserConversationFactory { get; }

        public UserTrackingCollectionFactory UserTracking { get; }
    }
}
