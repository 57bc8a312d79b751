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
                    View.ViewModel.Status = ViewModel.Statuses.Running;
                    Watch(Process.Start(new ProcessStartInfo(runner.FullPath) { WorkingDirectory = runner.Path }));
                }
                catch (Exception e)
                {
                    Talritra.Logger.Log($"[Play][Run]{runner.FullPath}", e);
                }
            }
        }

        /// <summary>
        /// The launcher starts the game and ends: the status is Ready once neither runs.
        /// </summary>
        private void Watch(Process process)
        {
            process.Exited += (sender, e) =>
            {
                if (Talritra.Process.IsRunning(Context.View.Clients.Active?.Executables, out var game) && game.Id != process.Id)
                {
                    Watch(game);
                }
                else
                {
                    View.Dispatcher.Invoke(() => View.ViewModel.Status = ViewModel.Statuses.Ready);
                }
            };
            process.EnableRaisingEvents = true;
        }
    }
}
