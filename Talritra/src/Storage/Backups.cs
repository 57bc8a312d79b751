using System;
using System.IO;

namespace Talritra.Storage
{

    /// <summary>
    /// In the big picture: static class which implements methods for dealing backup folders
    /// and directories. 
    /// </summary>
    /// <remarks>
    /// In small details: Implements logic for creation, appliance of '.backup' folders.
    /// Provides functions for removing files inside directory.
    /// ! Not thread-safe.
    /// </remarks> 
    public static class Backups
    {
        public const string Extension = ".backup";

        private static string FullPath(string path)
        {
            // For example "C:\Mods\Data" becomes "C:\Mods\Data.backup"; null stays null.
            return (path == null) ? null : path + Extension;
        }

        /*
         * if (Exists(path + '.backup'))
         * then 
         *  if (a folder at : path exists)
         *  , then remove it.
         *  
         *  rename (path + '.backup') -> path  
         * else
         *  create folder path
         */
        public static void Restore(string path)
        {
            try
            {
                if (!String.IsNullOrEmpty(path))
                {
                    string backupPath = FullPath(path);
                    if (Directory.Exists(backupPath))
                    {
                        if (Directory.Exists(path))
                        {
                            // Delete fails on read-only entries, so every attribute under the
                            // folder is reset to Normal before the recursive delete.
                            MakeDirectoryWritable(path);
                            Directory.Delete(path, true); // recursive
                        }
                        MakeDirectoryWritable(backupPath);
                        // Move needs the target gone, which is why an existing folder at path is
                        // deleted first; the backup is consumed by the rename.
                        Directory.Move(backupPath, path);
                    }
                    else
                    {
                        // With no backup, the folder is only created; an existing folder is left
                        // as is.
                        Directory.CreateDirectory(path);
                    }
                }
            }
            catch (IOException ex)
            {
                // Only IOException is wrapped as AccessDenied; other exceptions propagate to the
                // caller.
                throw new AccessDenied(path, ex);
            }
            catch (Exception ex) { throw ex; }
        }

        /*
         * If (path.Exists): 
         *   delete all files and subfolders inside it, keeping the folder itself
         * Else: do nothing
         */
        public static void ClearFolderIfExists(string path)
        {
            try
            {
                if (!String.IsNullOrEmpty(path) && 
                    Directory.Exists(path))
                {
                    MakeDirectoryWritable(path); 
                    var dir = new DirectoryInfo(path);
                    foreach (var f in dir.EnumerateFiles())
                    {
                        f.Delete();
                    }
                    foreach (var d in dir.EnumerateDirectories())
                    {
                        // Subfolders may hold read-only entries, so each is made writable before
                        // its recursive delete.
                        MakeDirectoryWritable(d.FullName);
                        d.Delete(recursive: true);
                    }
                }
            }
            catch (IOException ex)
            {
                throw new AccessDenied(path, ex);
            }
            catch (Exception ex) { throw ex; }
        }

        public static void MakeDirectoryWritable(string path)
        {
            DirectoryInfo rootInfo = new DirectoryInfo(path);
            // Setting Normal clears every other attribute too, including Hidden and System, not
            // only ReadOnly.
            rootInfo.Attributes = FileAttributes.Normal;
            // The listing is taken in full before any attribute changes, and covers the entire
            // tree below path.
            foreach (FileSystemInfo fsInfo in rootInfo.GetFileSystemInfos(
                "*", SearchOption.AllDirectories))
            {
                fsInfo.Attributes = FileAttributes.Normal;
            }
        }
    }
}
