/*
 * Creates a fresh temporary folder, points the static Storage.Path at it and copies each named
 * version folder into the program's cache there. The copies come from the cache folder under
 * CdnServer.Folder. Dispose deletes the temporary folder. Because Storage.Path is static, the most
 * recently created TempCache decides where every storage path resolves.
 */
using System;
using System.IO;
using Storage = Telmebex.Most.Configuration.Storage.Raw.Storage;

namespace Tests.Configuration
{
    /// <summary>
    /// The program's data folder in a temporary folder (Storage.Path points at it), its cache holding
    /// copies of the stand-in server's version folders.
    /// </summary>
    public sealed class TempCache : IDisposable
    {
        public string Path { get; } = Directory.CreateTempSubdirectory("most").FullName;

        public TempCache(params string[] versions)
        {
            // Storage.Path is set before copying, so Combine, which goes through Storage.Cache,
            // resolves into this temporary folder.
            Storage.Path = Path;
            foreach (string version in versions)
            {
                string from = System.IO.Path.Combine(CdnServer.Folder, "cache", version);
                foreach (string file in Directory.EnumerateFiles(from, "*", SearchOption.AllDirectories))
                {
                    // Keeps each file's path relative to its version folder; for example
                    // crosshair/gui/crosshair.txt lands at the same relative path under the
                    // cache's version folder.
                    string to = Combine(version, System.IO.Path.GetRelativePath(from, file));
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(to));
                    // File.Copy without overwrite throws if the target exists, so listing the same
                    // version twice fails.
                    File.Copy(file, to);
                }
            }
        }

        public string Combine(string version, string relative) => System.IO.Path.Combine(Storage.Cache.Combine(version), relative);

        public void Dispose()
        {
            // IOException from a locked file is swallowed so cleanup does not fail the test;
            // Storage.Path keeps pointing at the deleted folder.
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
