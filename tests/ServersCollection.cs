/*
 * Lets test classes marked servers share one ServersFixture instance.
 */
namespace Common.Tests
{
    using Xunit;

    [CollectionDefinition("servers")]
    public class ServersCollection : ICollectionFixture<ServersFixture>
    {
    }
}
