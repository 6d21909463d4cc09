namespace Common.SharedObject
{
    using System;
    using MongoDB.Bson;
    using MongoDB.Bson.Serialization.Attributes;

    public class LocalComment
    {
        [BsonGuidRepresentation(GuidRepresentation.Standard)]
        public Guid Id { get; set; }

        public string Comment { get; set; }

        public string Commentator { get; set; }

        public DateTime Date { get; set; }
    }
}
