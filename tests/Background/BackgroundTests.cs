/*
 * Exercises the background install, cache loading and updating, client repair and program update
 * against a temporary cache, a temporary game folder and the content server files. Each test
 * starts an asynchronous operation and blocks on Wait until the operation reports a final state or
 * completion through its event. It then checks the files on disk and the recorded model. Install
 * and Next subscribe before starting the operation, so no state change can be missed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Telmebex.Most.Background.Configurations;
using Telmebex.Most.Engine.Model;
using Telmebex.Most.Modification.Model;
using Tests.Configuration;
using Xunit;
using Application = Telmebex.Most.Background.Application;
using Factory = Telmebex.Most.Engine.Factory.Model;
using Installer = Telmebex.Most.Background.Modifications;
using Progress = Telmebex.Most.Background.Model;

namespace Tests.Background
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so these tests do not run in parallel
    /// with the other tests that share the content server.
    /// </summary>
    [Collection(CdnCollection.Name)]
    public class BackgroundTests
    {
        /// <summary>
        /// Hands start a callback and returns the first value passed to it, failing the test if
        /// none arrives within 20 seconds.
        /// </summary>
        private static T Wait<T>(Action<Action<T>> start)
        {
            var done = new TaskCompletionSource<T>();
            // TrySetResult makes any later call a no-op. This matters where handlers from earlier
            // waits stay subscribed to the same model and fire again.
            start(value => done.TrySetResult(value));
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(20)));
            return done.Task.Result;
        }

        /// <summary>
        /// Returns the first state other than Downloading. Every test expects Downloaded or a
        /// failure state here.
        /// </summary>
        private static Installer.Model.States Install(Client client, HashSet<string> names, Installer.Model.Status status, Progress progress) =>
            Wait<Installer.Model.States>(done =>
            {
                status.StateChanged += (sender, state) => { if (state != Installer.Model.States.Downloading) done(state); };
                Installer.Storage.Install(client, names, status, progress);
            });

        [Fact]
        public void TwoSelectedModificationsAreDownloadedWrittenAndRecorded()
        {
            using var cache = new TempCache("1.29.1.0");
            Directory.Delete(cache.Combine("1.29.1.0", "sounds"), true);
            using var game = new GameFolder();
            // A file that is not part of the selection, which the install is expected to remove
            // from res_mods.
            game.Write("res_mods/1.29.1.0/old.txt", "left over");
            var client = Factory.Client.Add(new Clients(), game.Path, true);
            client.Modifications.Selected.Add(new Modification { Name = "sounds.voice", Enabled = true, Package = { new Package { Transaction = 2, Path = "sounds" } } });
            var progress = new Progress();

            var state = Install(client, new HashSet<string> { "1.29.1.0" }, new Installer.Model.Status(), progress);

            Assert.Equal(Installer.Model.States.Downloaded, state);
            Assert.Equal(100, progress.Progress);
            Assert.True(File.Exists(game.Combine("res_mods/1.29.1.0/gui/crosshair.txt")));
            Assert.True(File.Exists(game.Combine("mods/1.29.1.0/sounds/voice.txt")));
            Assert.False(File.Exists(game.Combine("res_mods/1.29.1.0/old.txt")));
            Assert.True(File.Exists(cache.Combine("1.29.1.0", "sounds/sounds/voice.txt")));
            Assert.Equal(new[] { "crosshair.green", "sounds.voice" }, client.Modifications.Actual.Names);
            // Generating Actual again from the game folder must give the same names as the
            // in-memory set, so the installed set is recorded on disk and not only in the model.
            Assert.Equal(new[] { "crosshair.green", "sounds.voice" }, Factory.Modifications.Actual.Generate(client).Names);
        }

        [Fact]
        public void PackageMissingOnTheServerIsDamagedAndAnUnknownVersionInterrupts()
        {
            using var cache = new TempCache("1.29.1.0");
            // Points the crosshair package at a path absent from the server, so its download
            // fails.
            File.WriteAllText(cache.Combine("1.29.1.0", "transactions.xml"),
                File.ReadAllText(cache.Combine("1.29.1.0", "transactions.xml")).Replace("Path=\"crosshair\"", "Path=\"gone\""));
            using var game = new GameFolder();
            var client = Factory.Client.Add(new Clients(), game.Path, true);
            var status = new Installer.Model.Status();

            Assert.Equal(Installer.Model.States.Damaged, Install(client, new HashSet<string> { "1.29.1.0" }, status, new Progress()));
            Assert.Equal("crosshair.green", status.CorruptedModification);
            Assert.True(client.Modifications.Actual.IsEmpty);
            // No partial download files may be left after the failure.
            Assert.Empty(Directory.GetFiles(cache.Combine("1.29.1.0", ""), "*.part", SearchOption.AllDirectories));
            // A version the cache does not hold stops the install as Interrupted, not as Damaged.
            Assert.Equal(Installer.Model.States.Interrupted, Install(client, new HashSet<string> { "1.30.0.0" }, new Installer.Model.Status(), new Progress()));
        }

        [Fact]
        public void FileAccessErrorNamesTheFileBeingWritten()
        {
            using var cache = new TempCache("1.29.1.0");
            using var game = new GameFolder();
            var client = Factory.Client.Add(new Clients(), game.Path, true);
            client.Modifications.Selected.Add(new Modification { Name = "sounds.voice", Enabled = true, Package = { new Package { Transaction = 2, Path = "sounds" } } });
            Directory.Delete(game.Combine("mods/1.29.1.0"), true);
            // A file in place of the mods version folder makes writing voice.txt fail.
            // CorruptedModification then carries that file name rather than a modification name.
            game.Write("mods/1.29.1.0", "a file where the folder should be");
            var status = new Installer.Model.Status();

            Assert.Equal(Installer.Model.States.FileAccessError, Install(client, new HashSet<string> { "1.29.1.0" }, status, new Progress()));
            Assert.Equal("voice.txt", status.CorruptedModification);
        }

        [Fact]
        public void CacheIsLoadedAndUpdatedFromTheServer()
        {
            using var cache = new TempCache("1.29.1.0");
            // Leaves the cache with one transaction, so after the update from the server the count
            // of 2 shows that the server copy replaced it.
            File.WriteAllText(cache.Combine("1.29.1.0", "transactions.xml"), "<Transactions><Transaction Index=\"1\" Path=\"crosshair\" Destination=\"ResMods\" /></Transactions>");
            var model = new Model();
            var loader = new ObservableLoader();
            Assert.Null(Wait<Exception>(done => { loader.Completed += (s, e) => done(e.Error); loader.Run(model); }));
            Assert.Equal(Model.States.LoadingConfigurationsSuccessfully, model.State);
            Assert.Single(loader.Data["1.29.1.0"].Transactions.Items);

            var updater = new ObservableUpdater();
            var progress = new Progress();
            Assert.Null(Wait<Exception>(done => { updater.Completed += (s, e) => done(e.Error); updater.Run(loader.Data, new Model(), progress); }));
            Assert.Null(Wait<Exception>(done => { loader.Completed += (s, e) => done(e.Error); loader.Run(model); }));

            Assert.Equal(2, loader.Data["1.29.1.0"].Transactions.Items.Count);
            Assert.Equal(100, progress.Progress);
        }

        [Fact]
        public void RepairGivesClientsTheConfigurationsOfTheCache()
        {
            using var cache = new TempCache("1.29.1.0");
            string configuration = cache.Combine("1.29.1.0", "configuration.xml");
            // Without configuration.xml the client is added with no modifications. Putting the
            // file back before Repair lets Repair supply them from the cache.
            File.Move(configuration, configuration + ".away");
            using var game = new GameFolder();
            var clients = new Clients();
            var client = Factory.Client.Add(clients, game.Path, true);
            Assert.Null(client.Modifications);
            File.Move(configuration + ".away", configuration);
            var model = new Application.Model();

            Assert.Equal(Application.Model.States.CheckingRoot, Wait<Application.Model.States>(done =>
            {
                model.StateChanged += (s, state) => done(state);
                Application.Storage.Repair(model, clients);
            }));
            Assert.Equal("1.29.1.0", client.Configuration.Version);
            Assert.Equal(new[] { "crosshair.green" }, client.Modifications.Selected.Names);
        }

        [Fact]
        public void ProgramUpdateIsCheckedAndItsInstallerDownloaded()
        {
            var model = new Application.Model();
            // Each call adds one more handler to the same model. The older handlers complete
            // TaskCompletionSources that are already set, which has no effect.
            Application.Model.States Next(Action<Application.Model> step) => Wait<Application.Model.States>(done =>
            {
                model.StateChanged += (s, state) => done(state);
                step(model);
            });

            Assert.Equal(Application.Model.States.UpdatingDone, Next(Application.Storage.Check));
            Assert.Equal(Application.Model.States.Обновление, Next(m => Application.Storage.Download(m, new Progress())));
            Assert.Equal(File.ReadAllText(Path.Combine(CdnServer.Folder, "most/MostSetup.exe")), File.ReadAllText(model.Path));
        }
    }
}
