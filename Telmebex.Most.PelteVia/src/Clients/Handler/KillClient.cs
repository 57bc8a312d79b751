using System;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Clients.Handler
{
    /// <summary>
    /// Before an install: while the client's game runs, asks to close it; the callback runs once
    /// the game is not running (at once when it was not), and not when the user declines.
    /// </summary>
    public class KillClient : Talritra.Application.Handler.MessageBoxHandler
    {
        private Engine.Model.Client client;
        private EventHandler closed;

        public void Show(Engine.Model.Client client, EventHandler closed)
        {
            if (!Talritra.Process.IsRunning(client?.Executables, out _))
            {
                closed(this, EventArgs.Empty);
                return;
            }
            this.client = client;
            this.closed = closed;
            Show(new Clients.KillClient.View { DataContext = client }, OnOk, OnCancel);
        }

        private void OnOk(object sender, ExecutedRoutedEventArgs e)
        {
            if (Talritra.Process.IsRunning(client.Executables, out var process))
            {
                Talritra.Logger.Log($"[Clients][Kill]{process.ProcessName}");
                try
                {
                    process.Kill();
                    process.WaitForExit();
                }
                catch (Exception ex)
                {
                    // Another user's game cannot be closed from here; the install waits.
                    Talritra.Logger.Log($"[Clients][Kill]{process.ProcessName}", ex);
                    Hide();
                    return;
                }
            }
            Hide();
            closed(this, EventArgs.Empty);
        }

        private void OnCancel(object sender, ExecutedRoutedEventArgs e) => Hide();
    }
}
