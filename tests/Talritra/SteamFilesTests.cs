/*
 * Checks the ValveDataFormat reader on a library list and an app manifest. It covers quoted keys
 * and values, comment lines, escaped quotes and backslashes, and nested blocks. Values are looked
 * up by dot-separated paths through Item.Find. Unbalanced braces throw FormatException.
 */
using System;
using Xunit;
using Item = ValveDataFormat.Factory.Item;

namespace Tests.Talritra
{
    public class SteamFilesTests
    {
        [Fact]
        public void LibraryListAndManifestAreRead()
        {
            using var game = new GameFolder();
            game.Write("libraryfolders.vdf", "\"LibraryFolders\"\n{\n\t// extra libraries\n\t\"TimeNextStatsReport\"\t\"1\"\n\t\"1\"\t\t\"D:\\\\Steam Library\"\n}\n");
            game.Write("appmanifest_3114940.acf", "\"AppState\"\n{\n\t\"appid\"\t\"3114940\"\n\t\"installdir\"\t\"Telmebex \\\"Game\\\"\"\n\t\"UserConfig\" { \"language\" \"russian\" }\n}\n");

            // The file's key is LibraryFolders, so Find matches it without regard to case.
            var libraries = Item.Find(ValveDataFormat.Storage.Item.Load(game.Combine("libraryfolders.vdf")), "libraryfolders");
            var manifest = ValveDataFormat.Storage.Item.Load(game.Combine("appmanifest_3114940.acf"));

            // The comment line is skipped, and the doubled backslash unescapes to one.
            Assert.Equal(new[] { "1", @"D:\Steam Library" }, libraries.Children.ConvertAll(child => child.Value));
            // Escaped quotes become plain quotes in the value.
            Assert.Equal("Telmebex \"Game\"", Item.Find(manifest, "AppState.installdir").Value);
            Assert.Equal("russian", Item.Find(manifest, "AppState.UserConfig.language").Value);
            // A path through a missing key gives null, and so does any path on an empty file.
            Assert.Null(Item.Find(manifest, "AppState.missing.key"));
            Assert.Null(Item.Find(ValveDataFormat.Storage.Item.Load(""), "AppState.installdir"));
        }

        [Fact]
        public void BrokenFileIsRejected()
        {
            // An unclosed block and a stray closing brace both throw.
            Assert.Throws<FormatException>(() => ValveDataFormat.Storage.Item.Parse("\"AppState\" { \"appid\" \"1\""));
            Assert.Throws<FormatException>(() => ValveDataFormat.Storage.Item.Parse("\"AppState\" } "));
        }
    }
}
