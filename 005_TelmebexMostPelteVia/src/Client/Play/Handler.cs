using System;
using System.Diagnostics;

namespace Telmebex.Most.PelteVia.Client.Play
{
    /// <summary>
    /// Starts the active client's game; the status is Running until the game exits.
    /// </summary>
    public class Handler
    {
        public View View { get; set; }

        public void Run()
        {
            var runner = Context.View.Clients.Active?.Runner;
            if (runner != null)
            {
                Talritra.Logger.Log($"[Play][Run]{runner.FullPath}");
                try
                {
                    var process = Process.Start(new ProcessStartInfo(runner.FullPath) { WorkingDirectory = runner.Path });
                    View.ViewModel.Status = ViewModel.Statuses.Running;
                    process.EnableRaisingEvents = true;
                    process.Exited += (sender, e) => View.Dispatcher.Invoke(() => View.ViewModel.Status = ViewModel.Statuses.Ready);
                }
                catch (Exception e)
                {
                    Talritra.Logger.Log($"[Play][Run]{runner.FullPath}", e);
                }
            }
        }
    }
}
