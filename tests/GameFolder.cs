/*
 * Creates a temporary folder laid out as a game install. It holds a runner at the top and the
 * client executable under bin/win64. It also holds version, preferences and realm files for the
 * given version and realm. Tests then edit the folder through Write and Combine, and Dispose
 * deletes it.
 */
using System;
using System.IO;

namespace Tests
{
    /// <summary>
    /// The game client stand-in: a temporary folder laid out as an install of the game.
    /// </summary>
    public sealed class GameFolder : IDisposable
    {
        public string Path { get; } = Directory.CreateTempSubdirectory("game").FullName;

        public GameFolder(string version = "1.29.1.0", string realm = "RU")
        {
            Write("Telmebex.exe", "runner");
            Write(@"bin/win64/Telmebex.exe", "client");
            // The version sits inside a "v. … #1" string with spaces, so readers have to extract
            // it.
            Write("version.xml", $"<version.xml>\n\t<version> v.{version} #1</version>\n</version.xml>");
            // The realm is padded with spaces, so loaders that return "RU" must trim it.
            Write("preferences.xml", $"<root>\n\t<currentRealm> {realm} </currentRealm>\n\t<clientVersion>{version}</clientVersion>\n</root>");
            // currentrealm.txt holds the realm in lower case and is left out when realm is null.
            if (realm != null) Write("currentrealm.txt", realm.ToLower());
        }

        /// <summary>
        /// Backslashes become slashes, so relative paths may use either separator.
        /// </summary>
        public string Combine(string relative) => System.IO.Path.Combine(Path, relative.Replace('\\', '/'));

        public void Write(string relative, string text)
        {
            string path = Combine(relative);
            // Parent folders are created first, so any nested path can be written.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
