/*
 * Declares two data-contract classes that also map to MongoDB documents, where Id is stored as the
 * document _id through BsonId. TestClassConret adds FirstName to the inherited Name and Id.
 */
namespace Common
{
    using System;
    using System.Runtime.Serialization;
    using MongoDB.Bson.Serialization.Attributes;

    [DataContract]
    public class TestClassSerialisation
    {
        [DataMember]
        public string Name { get; set; }

        [BsonId]
        [DataMember]
        public MongoDB.Bson.ObjectId Id { get; set; }
    }

    [DataContract]
    public class TestClassConret : TestClassSerialisation, IComparable
    {
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Always throws NotSupportedException, so sorting these with the default comparer fails as
        /// soon as two items are compared.
        /// </summary>
        public int CompareTo(object obj)
        {
            throw new NotSupportedException();
        }
    }
}
