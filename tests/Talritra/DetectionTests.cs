/*
 * Checks how game installs are detected from a GameFolder. The Steam and GameCenter loaders build
 * a client with platform, normalised path, realm, version, runner and executables. The lower-level
 * readers of realm, version, preferences and XML throw named exceptions when data is missing. Each
 * test changes one file of a fresh folder to reach one case.
 */
using System.IO;
using System.Linq;
using Talritra.Storage;
using Xunit;
using File = System.IO.File;
using Game = Talritra.Storage.Telmebex;

namespace Tests.Talritra
{
    [Collection(CdnCollection.Name)]
    public class DetectionTests
    {
        [Fact]
        public void SteamInstallIsDetectedAtItsPath()
        {
            using var game = new GameFolder();
            // The trailing slash checks that Load normalises the path it is given.
            var client = Steam.Telmebex.Load(game.Path + "/");

            Assert.Equal("Steam", client.Platform);
            Assert.Equal(global::Talritra.Factory.Path.Normalize(game.Path), client.Path);
            Assert.Equal("RU", client.Realm);
            Assert.Equal("1.29.1.0", client.Version);
            Assert.Equal("Telmebex.exe", client.Runner.FileName);
            Assert.Equal(game.Combine("bin/win64/Telmebex.exe"), client.Executables.Single().FullPath);
            // GameFolder does not create these folders, so loading creates the version's res_mods
            // and mods folders.
            Assert.True(Directory.Exists(game.Combine("res_mods/1.29.1.0")));
            Assert.True(Directory.Exists(game.Combine("mods/1.29.1.0")));
        }

        [Fact]
        public void GameCenterInstallTakesTheRealmFromPreferences()
        {
            using var game = new GameFolder(realm: "EU");
            // The GameCenter loader takes the platform name as an argument and reports the realm
            // in upper case.
            var client = global::Talritra.GameCenter.Telmebex.Load("GameCenter", game.Path);

            Assert.Equal("GameCenter", client.Platform);
            Assert.Equal("EU", client.Realm);
            Assert.Equal("1.29.1.0", client.Version);
        }

        [Fact]
        public void SteamInstallWithABadRealmIsNotAClient()
        {
            using var game = new GameFolder();
            // A realm that is not a valid code makes Load return null rather than throw.
            game.Write("currentrealm.txt", "r?");

            Assert.Null(Steam.Telmebex.Load(game.Path));
        }

        [Fact]
        public void InstallWithoutRunnerIsRefused()
        {
            using var game = new GameFolder();
            // A missing runner throws FileNotFound, unlike a bad realm, which gives null.
            File.Delete(game.Combine("Telmebex.exe"));

            Assert.Throws<FileNotFound>(() => Steam.Telmebex.Load(game.Path));
        }

        [Fact]
        public void VersionSearchWithoutVersionFailsNamingTheFolder()
        {
            using var game = new GameFolder();
            File.Delete(game.Combine("version.xml"));

            // With version.xml gone, searching under bin fails with CannotDetectVersion, whose
            // Path names the folder searched.
            var error = Assert.Throws<CannotDetectVersion>(() => Game.Executables.MaximumVersion(game.Combine("bin")));
            Assert.Equal(game.Combine("bin"), error.Path);
        }

        [Fact]
        public void PreferencesGiveRealmAndVersion()
        {
            using var game = new GameFolder(version: "1.30.0.0", realm: "ru");
            // In this file the version keeps its "v.… #7" wrapping and the realm is lower case;
            // Load strips the first and upper-cases the second.
            game.Write("preferences.xml", "<root>\n\t<currentRealm>ru</currentRealm>\n\t<clientVersion> v.1.30.0.0 #7</clientVersion>\n</root>");

            var preferences = Game.Preferences.Load(game.Path);

            Assert.Equal("RU", preferences.Realm);
            Assert.Equal("1.30.0.0", preferences.Version);
            File.Delete(game.Combine("preferences.xml"));
            // A missing preferences file gives null, not an exception.
            Assert.Null(Game.Preferences.Load(game.Path));
        }

        [Fact]
        public void XmlReadersNameWhatIsMissing()
        {
            using var game = new GameFolder();
            game.Write("engine.xml", "<root><customization/></root>");

            // A missing file throws FileNotFound, while the realm and version readers throw their
            // own exception when the slash-separated path finds no node.
            Assert.Throws<FileNotFound>(() => Xml.Load(game.Combine("none.xml")));
            Assert.Throws<CannotDetectRealm>(() => Realm.Load(game.Path, "engine.xml", "root/customization/currentRealm"));
            Assert.Throws<CannotDetectVersion>(() => Version.Load(game.Path, "engine.xml", "root/version"));
            // The version path begins with the root element's name, version.xml.
            Assert.Equal("1.29.1.0", Version.Load(game.Path, "version.xml", "version.xml/version"));
        }
    }
}
