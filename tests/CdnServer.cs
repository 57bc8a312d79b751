using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The content server stand-in: a static file server over stubs/cdn on the port of Talritra's CdnUrl.
    /// Started here when nothing listens there yet, stopped after the tests.
    /// </summary>
    public sealed class CdnServer : IDisposable
    {
        public const int Port = 8080;

        public static string Folder => Path.Combine(Root, "stubs", "cdn");

        public static string Root
        {
            get
            {
                string path = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(path, "Most.sln"))) path = Path.GetDirectoryName(path);
                return path;
            }
        }

        private readonly Process server;

        public CdnServer()
        {
            // A server already listening is reused; server then stays null, so Dispose leaves that
            // server running.
            if (IsListening()) return;
            server = Process.Start(new ProcessStartInfo("python3", $"-m http.server {Port} --bind 127.0.0.1 --directory \"{Folder}\"")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Waits at most 100 polls of 100 ms, about ten seconds, and returns without error even
            // if the port never opens.
            for (int i = 0; i < 100 && !IsListening(); i++) Thread.Sleep(100);
        }

        private static bool IsListening()
        {
            try
            {
                using var client = new TcpClient();
                // A completed TCP connect counts as listening; a refused connect raises
                // SocketException.
                client.Connect("127.0.0.1", Port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (server != null && !server.HasExited) server.Kill();
        }
    }

    [CollectionDefinition(Name)]
    public class CdnCollection : ICollectionFixture<CdnServer>
    {
        public const string Name = "cdn";
    }
}
