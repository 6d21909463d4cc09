namespace Common.SharedObject.PersonBases
{
    using Cinemas;
    using MongoDB.Bson.Serialization.Attributes;

    /// <summary>
    /// A person of the cinema, stored under its link.
    /// </summary>
    public class PersonBase : ILinkable
    {
        [BsonId]
        public string Link { get; set; }

        public string FullName { get; set; }

        public string GetLink()
        {
            return Link;
        }
    }
}
