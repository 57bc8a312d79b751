/*
 * Loads configurations and transactions from the local HTTP server with WebClient, then checks how
 * update counting compares them with the cache. Remote fetches the server's configuration list and
 * appends extra versions given as keys. It then loads the transactions for all of them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Tests.Configuration;
using Xunit;
using Raw = Telmebex.Most.Configuration.Model.Raw;
using Update = Telmebex.Most.Engine.Factory.Model.Update;
using Web = Telmebex.Most.Web;
using Factory = Telmebex.Most.Configuration.Factory;

namespace Tests.Engine
{
    [Collection(CdnCollection.Name)]
    public class WebTests
    {
        private static List<Raw.Transactions> Remote(params string[] keys)
        {
            using var client = new WebClient();
            var configurations = Web.Configurations.Load(client);
            // The server lists exactly one version, which the assertions below rely on.
            Assert.Equal(new[] { "1.29.1.0" }, configurations.Select(configuration => configuration.Version));
            // Each extra key becomes a configuration carrying only a version, to see how loading
            // treats versions the server has no transactions for.
            configurations.AddRange(keys.Select(key => new Raw.Configuration { Version = key }));
            return Web.Transactions.Load(client, configurations);
        }

        [Fact]
        public void TransactionsTheCacheLacksAreUpdates()
        {
            using var cache = new TempCache("1.29.1.0");
            string path = cache.Combine("1.29.1.0", "transactions.xml");
            // Renumbering index 2 to 1 in the cached transactions leaves the cache without index
            // 2, so the remote sounds transaction is the single update.
            File.WriteAllText(path, File.ReadAllText(path).Replace("Index=\"2\"", "Index=\"1\""));

            var result = Update.Transactions.Generate(Factory.Configurations.Generate(), Remote(), default);

            Assert.Equal(1, result.UpdatesCount);
            Assert.Equal("sounds", result.Transactions.Single().Path);
        }

        [Fact]
        public void VersionsWithoutTransactionsOrCacheBringNoUpdates()
        {
            using var cache = new TempCache("1.29.1.0");
            var remote = Remote("Shared");

            // The added Shared key brings no transactions; only the real version does.
            Assert.Equal("1.29.1.0", remote.Single().Version);
            Assert.Equal(0, Update.Transactions.Generate(Factory.Configurations.Generate(), remote, default).UpdatesCount);
            // An empty local configuration set also gives no updates.
            Assert.Equal(0, Update.Transactions.Generate(new Telmebex.Most.Configuration.Model.Configurations(), remote, default).UpdatesCount);
        }
    }
}
