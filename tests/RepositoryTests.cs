/*
 * Tests the entity caches over the fixture's MongoDB server: a cinema cache refresh, person lookup
 * by name, and the guard that turns away an Update while another is running.
 */
namespace Common.Tests
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Datas;
    using MongoDB.Driver;
    using Repository;
    using SharedObject.Cinemas;
    using SharedObject.PersonBases;
    using Xunit;

    [Collection("servers")]
    public class RepositoryTests
    {
        private readonly ServersFixture _fixture;

        public RepositoryTests(ServersFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void CinemaCacheRefreshesOnlyTheFilmsReleasedInTheWindow()
        {
            var factory = MongoContext.Instance.CinemaFactory;
            factory.SaveCinema(Cinema("recent", -1, 10));
            factory.SaveCinema(Cinema("coming", 2, 50));
            factory.SaveCinema(Cinema("old", -7, 99));
            var cache = new CinemaEntitiesCache();
            Assert.Equal(10, cache.Single(a => a.Link == "recent").SeanceNumber);

            // After both rows change in the database, Update is expected to pick up recent (20)
            // and report coming, yet keep old at its first-loaded 99, as seven months back lies
            // outside the refreshed window.
            factory.SaveCinema(Cinema("recent", -1, 20));
            factory.SaveCinema(Cinema("old", -7, 1));
            var message = cache.Update();

            Assert.Equal(20, cache.Single(a => a.Link == "recent").SeanceNumber);
            Assert.Equal(99, cache.Single(a => a.Link == "old").SeanceNumber);
            Assert.Contains("recent updated", message);
            Assert.Contains("coming updated", message);
            Assert.DoesNotContain("old", message);
            // The static RepositoryUpdater.Update report is expected to name the coming film as
            // well.
            Assert.Contains("coming updated", RepositoryUpdater.Update());
        }

        [Fact]
        public void PersonsByNamePutTheExactNameFirstAndSkipPeopleWithoutName()
        {
            // Persons go straight into the persons collection of the evrifen database, bypassing
            // the library's own writers.
            new MongoClient(_fixture.MongoUrl).GetDatabase("evrifen").GetCollection<PersonBase>("persons").InsertMany(new[]
            {
                new PersonBase { Link = "p1", FullName = "Léa Martin" },
                new PersonBase { Link = "p2" },
                new PersonBase { Link = "p3", FullName = "Léa" },
                new PersonBase { Link = "p4", FullName = "Paul" }
            });

            var persons = new PersonBaseEntitiesCache().GetPersonsbyName("léa");

            // For léa, the exact match p3 comes before p1, whose name merely contains it; p2
            // without a FullName and p4 are left out, and the lowercase query still matches.
            Assert.Equal(new[] { "p3", "p1" }, persons.Select(a => a.Link));
        }

        [Fact]
        public async Task CacheUpdateIsRefusedWhileAnotherRuns()
        {
            var cache = new BlockingCache();
            var first = Task.Run(() => cache.Update());
            Assert.True(cache.Entered.Wait(TimeSpan.FromSeconds(10)));

            // While the first call is parked, a second Update returns the string _isBusy instead
            // of the update's result.
            Assert.Equal("_isBusy", cache.Update());
            cache.Release.Set();
            Assert.Equal("updated", await first);
            // Once the first call has finished, the busy state is cleared and a third call runs
            // normally.
            Assert.Equal("updated", cache.Update());
        }

        /// <summary>
        /// Builds a Cinema whose Link and Movie name are both the given name, released that many
        /// months from now, with a negative count meaning the past.
        /// </summary>
        private static Cinema Cinema(string name, int releasedInMonths, int seances)
        {
            return new Cinema
            {
                Link = name,
                ReleaseDate = DateTime.Now.AddMonths(releasedInMonths),
                SeanceNumber = seances,
                Movie = new Movie { Name = name }
            };
        }

        /// <summary>
        /// Cache whose first update waits for Release, so that a second one overlaps it.
        /// </summary>
        private sealed class BlockingCache : EntitiesCache<Cinema>
        {
            private int _calls;

            public ManualResetEventSlim Entered { get; } = new ManualResetEventSlim();

            public ManualResetEventSlim Release { get; } = new ManualResetEventSlim();

            protected override string LocalUpdate()
            {
                // Only the call that counts to 1 blocks; Interlocked keeps the count right with
                // calls from two threads.
                if (Interlocked.Increment(ref _calls) == 1)
                {
                    Entered.Set();
                    // The timeout lets a failed test end instead of hanging.
                    Release.Wait(TimeSpan.FromSeconds(10));
                }

                return "updated";
            }
        }
    }
}
