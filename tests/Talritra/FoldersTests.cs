/*
 * Checks folder helpers on a GameFolder. It covers restoring a ".backup" sibling over a mod folder
 * and clearing folders while keeping them. It also covers moving files over existing targets.
 */
using System.IO;
using Talritra.Storage;
using Xunit;
using File = System.IO.File;
using Game = Talritra.Storage.Telmebex;

namespace Tests.Talritra
{
    public class FoldersTests
    {
        [Fact]
        public void BackupIsRestoredOverTheFolder()
        {
            using var game = new GameFolder();
            game.Write("res_mods/1.29.1.0/mod.txt", "mod");
            game.Write("res_mods/1.29.1.0.backup/original.txt", "original");
            // The read-only flag on the file being replaced must not stop Restore from removing
            // it.
            File.SetAttributes(game.Combine("res_mods/1.29.1.0/mod.txt"), FileAttributes.ReadOnly);

            // Afterwards the folder holds only the backup's file, and the backup folder is gone.
            Backups.Restore(game.Combine("res_mods/1.29.1.0"));

            Assert.False(Directory.Exists(game.Combine("res_mods/1.29.1.0.backup")));
            Assert.Equal(new[] { game.Combine("res_mods/1.29.1.0/original.txt") }, Directory.GetFiles(game.Combine("res_mods/1.29.1.0")));
            Backups.Restore(game.Combine("mods/1.29.1.0"));
            Assert.True(Directory.Exists(game.Combine("mods/1.29.1.0")));
        }

        [Fact]
        public void ClearingKeepsTheFolderOnly()
        {
            using var game = new GameFolder();
            game.Write("res_mods/a/b/c.txt", "c");
            game.Write("res_mods/d.txt", "d");
            game.Write("mods/e/f.txt", "f");

            // Both helpers empty nested files and folders but keep the folder itself, and a folder
            // that does not exist is skipped.
            Backups.ClearFolderIfExists(game.Combine("res_mods"));
            Folder.Clear(game.Combine("mods"));
            Backups.ClearFolderIfExists(game.Combine("none"));

            Assert.Empty(Directory.GetFileSystemEntries(game.Combine("res_mods")));
            Assert.Empty(Directory.GetFileSystemEntries(game.Combine("mods")));
        }

        [Fact]
        public void FilesMoveOverTheirTarget()
        {
            using var game = new GameFolder();
            game.Write("a.txt", "new");
            game.Write("deep/b.txt", "old");

            // Move overwrites an existing target, creates missing target folders and returns true.
            Assert.True(global::Talritra.Storage.File.Move(game.Combine("a.txt"), game.Combine("deep/b.txt")));
            Assert.True(global::Talritra.Storage.File.Move(game.Combine("deep/b.txt"), game.Combine("other/c.txt")));
            Assert.Equal("new", File.ReadAllText(game.Combine("other/c.txt")));
            // A missing source returns false, or throws FileNotFoundException when the extra
            // string argument is passed.
            Assert.False(global::Talritra.Storage.File.Move(game.Combine("a.txt"), game.Combine("x.txt")));
            Assert.Throws<FileNotFoundException>(() => global::Talritra.Storage.File.Move(game.Combine("a.txt"), game.Combine("x.txt"), "missing"));
        }
    }
}
