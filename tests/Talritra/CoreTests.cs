/*
 * Checks core helpers without the server. It covers path normalisation and the Clients lookup
 * keyed by it, and one ordering shared by version strings and other keys. It also covers the
 * default data folder and messages that follow the UI culture.
 */
using System.Globalization;
using System.Linq;
using Talritra.Model;
using Xunit;
using Path = Talritra.Factory.Path;
using Version = Talritra.Version;

namespace Tests.Talritra
{
    public class CoreTests
    {
        [Fact]
        public void ClientsAreKeyedByNormalisedPath()
        {
            char s = System.IO.Path.DirectorySeparatorChar;
            // Normalize strips the surrounding spaces, quotes and line break, turns the doubled
            // backslash into one separator and drops the trailing one; Combine of the same parts
            // gives the same key.
            var first = new Client { Path = Path.Normalize(" \"C:/Games\\\\World/\"\r\n"), Platform = "Steam" };
            var second = new Client { Path = Path.Combine("C:", "Games/", "World"), Platform = "GameCenter" };

            // A client with a null path adds no key, and the duplicate path keeps the first
            // client.
            var clients = new Clients(new[] { first, second, new Client { Path = null } });

            Assert.Equal($"C:{s}Games{s}World", first.Path);
            Assert.Same(first, clients[second.Path]);
            Assert.Single(clients.Keys);
            // Unknown and null keys return null rather than throwing.
            Assert.Null(clients["D:/other"]);
            Assert.Null(clients[null]);
        }

        [Fact]
        public void VersionsAndKeysHaveOneOrder()
        {
            // Mixes plain versions, a "v.… #n" string, words and null.
            string[] names = { "1.10.0", "Videos", "1.9.2.1", null, "Shared", "v.1.9 #3", "1.9.0.0" };

            var sorted = names.OrderBy(name => name, System.Collections.Generic.Comparer<string>.Create(Version.Compare)).ToArray();

            Assert.Equal(new[] { null, "Shared", "Videos", "v.1.9 #3", "1.9.0.0", "1.9.2.1", "1.10.0" }, sorted);
            // Missing trailing parts compare as zero.
            Assert.Equal(0, Version.Compare("1.9", "1.9.0.0"));
            Assert.Equal(Version.Zero, Version.Generate("0.0"));
            // A key that is not a version normalises to null.
            Assert.Null(Version.Normalize("Shared"));
        }

        [Fact]
        public void UnregisteredProgramKeepsItsDataInTheLocalDataFolder()
        {
            string local = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);

            // Without registration, data lives under the local application data folder in
            // Talritra/Most.
            Assert.Equal(Path.Combine(local, "Talritra", "Most"), global::Talritra.Most.Data.Path);
        }

        [Fact]
        public void MessagesFollowTheUiCulture()
        {
            var culture = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
                Assert.Equal("Настройки", global::Talritra.Resources.Message("Settings.Menu.Item.Settings"));
                CultureInfo.CurrentUICulture = new CultureInfo("be-BY");
                Assert.Equal("Налады", global::Talritra.Resources.Message("Settings.Menu.Item.Settings"));
                // An unknown key comes back as itself.
                Assert.Equal("Unknown.Key", global::Talritra.Resources.Message("Unknown.Key"));
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }
    }
}
