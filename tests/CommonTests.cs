/*
 * Checks, without any server, that TestClassConret round-trips through BSON and that
 * CategoriesQuestions maps a genre key to its phrase.
 */
namespace Common.Tests
{
    using MongoDB.Bson;
    using MongoDB.Bson.Serialization;
    using Xunit;

    public class CommonTests
    {
        [Fact]
        public void TestClassConretRoundTripsThroughBsonWithIdAsUnderscoreId()
        {
            var item = new TestClassConret { Id = ObjectId.GenerateNewId(), Name = "n", FirstName = "f" };
            var document = item.ToBsonDocument();
            // The Id must be written under the _id element; the lookup fails the test if that
            // element is missing or holds another type.
            Assert.Equal(item.Id, document["_id"].AsObjectId);

            var back = BsonSerializer.Deserialize<TestClassConret>(document);
            Assert.Equal((item.Id, "n", "f"), (back.Id, back.Name, back.FirstName));
        }

        [Fact]
        public void GenreKeyGivesItsPhrase()
        {
            Assert.Equal("les films de comédie", CategoriesQuestions.Instance.Entities["comédie"]);
        }
    }
}
