/*
 * Checks the install state computed from a client's selected and actual modifications, its
 * configuration's hash rules and names, and its version's cache folder. State is the shared
 * helper. Its checkCache flag decides whether files missing from the cache count against the
 * selection. The tests reach Installed, Modified and Uninstalled by editing game files, the
 * selection or the cache.
 */
using System.IO;
using Telmebex.Most.Engine.Model;
using Tests.Configuration;
using Xunit;
using Factory = Telmebex.Most.Engine.Factory.Model;
using Install = Telmebex.Most.Modification.Install;
using Storage = Telmebex.Most.Configuration.Storage.Raw.Storage;

namespace Tests.Engine
{
    [Collection(CdnCollection.Name)]
    public class InstallStateTests
    {
        /// <summary>
        /// Only the State part of the factory's result is used; the cache path is built from the
        /// client's version, so it points into the current TempCache.
        /// </summary>
        private static Install.Model.States State(Client client, bool checkCache) =>
            Install.Factory.State(client.Modifications.Selected, client.Modifications.Actual, client.Configuration.HashCodeRules,
                client.Configuration.Names, Storage.Cache.Combine(client.Version), checkCache).State;

        [Fact]
        public void SelectionIsInstalledModifiedOrDue()
        {
            using var cache = new TempCache("1.29.1.0");
            using var game = new GameFolder();
            ClientTests.Install(game, "crosshair.green");
            var client = Factory.Client.Add(new Clients(), game.Path, true);

            Assert.Equal(Install.Model.States.Installed, State(client, true));

            game.Write("res_mods/1.29.1.0/gui/crosshair.txt", "changed");
            // The state is computed from the stored Actual, so Actual is regenerated after the
            // file is changed on disk.
            client.Modifications.Actual = Factory.Modifications.Actual.Generate(client);
            Assert.Equal(Install.Model.States.Modified, State(client, true));

            // Selecting a modification that is not installed makes the selection due even with the
            // cache check off.
            client.Modifications.Selected.Add(new Telmebex.Most.Modification.Model.Modification { Name = "sounds.voice", Enabled = true });
            Assert.Equal(Install.Model.States.Uninstalled, State(client, false));
        }

        [Fact]
        public void MissingFilesOrCacheMakeTheSelectionDue()
        {
            using var cache = new TempCache("1.29.1.0");
            using var game = new GameFolder();
            ClientTests.Install(game, "crosshair.green", "sounds.voice");
            var client = Factory.Client.Add(new Clients(), game.Path, true);
            // With the sounds folder gone from the cache, the result depends on checkCache:
            // Uninstalled when checked, Installed when not.
            Directory.Delete(cache.Combine("1.29.1.0", "sounds"), true);

            Assert.Equal(Install.Model.States.Uninstalled, State(client, true));
            Assert.Equal(Install.Model.States.Installed, State(client, false));

            // Expecting a mods file that does not exist on disk makes the selection due again
            // without the cache check.
            client.Modifications.Actual.Files.ModsExpected = new Telmebex.Model.Files { ["sounds/voice.txt"] = 97, ["sounds/more.txt"] = 0 };
            Assert.Equal(Install.Model.States.Uninstalled, State(client, false));
        }
    }
}
