/*
 * Binds the SelectClient command to a handler that marks the client given as its parameter active
 * and has commands re-check whether they can run.
 */
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Clients.Handler
{
    /// <summary>
    /// Makes the chosen client the active one.
    /// </summary>
    public class Selector : Talritra.Application.Handler.WindowHandler
    {
        public Selector() =>
            Bindings = [new CommandBinding(Commands.SelectClient, OnSelectClient)];

        private void OnSelectClient(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is Engine.Model.Client client)
            {
                Talritra.Logger.Log($"[Clients][Select]{client.Path}");
                client.IsActive = true;
                // Bound commands query CanExecute again now that the active client changed.
                CommandManager.InvalidateRequerySuggested();
            }
        }
    }
}
