/*
 * Checks how Factory.Client.Add turns a GameFolder into a client, backed by a TempCache holding
 * the version's cache. It covers the client's configuration, executables, transactions, and
 * installed and selected modifications. It also checks that only one client in a Clients list
 * stays active, and that uninstall empties the version's mod folders and raises ActualChanged.
 * Install writes the installed state by hand, and InstallStateTests reuses it.
 */
using System.IO;
using System.Linq;
using Telmebex.Most.Engine.Model;
using Telmebex.Most.Modification.Model;
using Tests.Configuration;
using Xunit;
using Factory = Telmebex.Most.Engine.Factory.Model;

namespace Tests.Engine
{
    [Collection(CdnCollection.Name)]
    public class ClientTests
    {
        /// <summary>
        /// Installs as the installer would: the stand-in's two package files and the record naming
        /// the modifications.
        /// </summary>
        internal static void Install(GameFolder game, params string[] names)
        {
            // Reads from the server's cache folder directly, not from the TempCache copy, which a
            // test may delete afterwards.
            string package = Path.Combine(CdnServer.Folder, "cache", "1.29.1.0");
            // The crosshair file goes under res_mods and the voice file under mods, the two
            // destinations the tests later query.
            game.Write("res_mods/1.29.1.0/gui/crosshair.txt", File.ReadAllText(Path.Combine(package, "crosshair/gui/crosshair.txt")));
            game.Write("mods/1.29.1.0/sounds/voice.txt", File.ReadAllText(Path.Combine(package, "sounds/sounds/voice.txt")));
            // Only the names passed in are recorded, so the files on disk and the recorded names
            // can disagree; the timestamp supplies the year the first test checks.
            game.Write("res_mods/1.29.1.0/most.xml", $"<Modifications Timestamp=\"2025-01-02T03:04:05\">{string.Concat(names.Select(name => $"<Modification>{name}</Modification>"))}</Modifications>");
        }

        [Fact]
        public void ClientFromAGameFolderCarriesItsConfigurationAndInstalledModifications()
        {
            using var cache = new TempCache("1.29.1.0");
            using var game = new GameFolder();
            Install(game, "crosshair.green");
            var clients = new Clients();

            // Passing true makes the new client the active one.
            var client = Factory.Client.Add(clients, game.Path, true);

            Assert.Same(client, clients.Active);
            // The same folder with a trailing slash returns the existing client rather than adding
            // a second one.
            Assert.Same(client, Factory.Client.Add(clients, game.Path + "/", false));
            Assert.Equal("1.29.1.0", client.Configuration.Version);
            Assert.Equal(("1.29.1.0", game.Combine("bin/win64")), (client.Executables.Version, client.Executables.FullPath));
            Assert.Equal("crosshair", client.Transactions.PathFromIndex(1));
            Assert.Equal(TransactionDestination.Mods, client.Transactions.DestinationOf("sounds"));
            var actual = client.Modifications.Actual;
            Assert.Equal(new[] { "crosshair.green" }, actual.Names);
            Assert.Equal(2025, actual.Timestamp.Year);
            // Only the res_mods file appears in Files.Actual, while the mods file is tracked apart
            // in ModsActual; the crosshair value matches in the actual and expected sets.
            Assert.Equal(101, actual.Files.Actual.Single().Value);
            Assert.Equal(101, actual.Files.Expected["gui/crosshair.txt"]);
            Assert.Equal("sounds/voice.txt", actual.Files.ModsActual.Single().Key);
            // With something installed, the selection starts equal to what is installed.
            Assert.Equal(actual.Names, client.Modifications.Selected.Names);
            // Generate turns the live list back into raw records, keeping each path and its active
            // flag.
            var raw = Factory.Clients.Generate(clients).Single();
            Assert.Equal((client.Path, true), (raw.Path, raw.IsActive));
        }

        [Fact]
        public void ActivatingAClientDeactivatesTheOthers()
        {
            using var cache = new TempCache("1.29.1.0");
            using var first = new GameFolder();
            using var second = new GameFolder();
            var clients = new Clients();
            var one = Factory.Client.Add(clients, first.Path, true);

            // Adding a second client as active clears the first one's flag, so at most one client
            // is active.
            var two = Factory.Client.Add(clients, second.Path, true);
            Assert.False(one.IsActive);
            Assert.Same(two, clients.Active);

            // Removing the active client leaves no active one; the remaining client is not
            // promoted.
            clients.Remove(two);
            Assert.Null(clients.Active);
            Assert.Same(one, clients.Single());
        }

        [Fact]
        public void NothingInstalledSelectsTheDefaults()
        {
            using var cache = new TempCache("1.29.1.0");
            using var game = new GameFolder();

            var client = Factory.Client.Add(new Clients(), game.Path, false);

            Assert.True(client.Modifications.Actual.IsEmpty);
            // With nothing installed, the selection takes the configuration's defaults, here only
            // crosshair.green.
            Assert.Equal(new[] { "crosshair.green" }, client.Modifications.Selected.Names);
        }

        [Fact]
        public void FolderWithoutAGameIsNotAClient()
        {
            using var game = new GameFolder();
            // Removing the executable under bin/win64 is enough for Add to return null and leave
            // the list empty.
            File.Delete(game.Combine("bin/win64/Telmebex.exe"));
            var clients = new Clients();

            Assert.Null(Factory.Client.Add(clients, game.Path, true));
            Assert.Empty(clients);
        }

        [Fact]
        public void ClientOfAVersionTheCacheLacksHasNoConfiguration()
        {
            // The cache holds no version, so the client exists but its configuration, transactions
            // and modifications are all null; code using a client has to check them.
            using var cache = new TempCache();
            using var game = new GameFolder();

            var client = Factory.Client.Add(new Clients(), game.Path, true);

            Assert.Null(client.Configuration);
            Assert.Null(client.Transactions);
            Assert.Null(client.Modifications);
        }

        [Fact]
        public void UninstallEmptiesTheModFolders()
        {
            using var cache = new TempCache("1.29.1.0");
            using var game = new GameFolder();
            Install(game, "crosshair.green", "sounds.voice");
            var client = Factory.Client.Add(new Clients(), game.Path, true);
            // Keeps the argument of ActualChanged, to check that uninstall announces the new,
            // empty state.
            Telmebex.Most.Modification.Model.Modifications changed = null;
            client.Modifications.ActualChanged += (sender, actual) => changed = actual;

            Factory.Modifications.Actual.Uninstall(client);

            Assert.Empty(Directory.EnumerateFileSystemEntries(game.Combine("res_mods/1.29.1.0")));
            Assert.Empty(Directory.EnumerateFileSystemEntries(game.Combine("mods/1.29.1.0")));
            // The event argument is the very object now stored in Modifications.Actual.
            Assert.Same(changed, client.Modifications.Actual);
            Assert.True(changed.IsEmpty);
            Assert.True(changed.Files.Actual.IsEmpty && changed.Files.ModsActual.IsEmpty);
        }
    }
}
