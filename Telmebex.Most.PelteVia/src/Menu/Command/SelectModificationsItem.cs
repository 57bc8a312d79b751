/*
 * Command that switches the main window to the modifications view. It is enabled only when
 * configurations loaded successfully, the active client has both a configuration and
 * modifications, and the view is not frozen. A non-null parameter bypasses the frozen check. Every
 * CanExecute call raises CanExecuteChanged once, guarded against re-entry.
 */
using System;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Menu.Command;
using Talritra.Extensions;

public class SelectModificationsItem : ICommand
{
    private const Background.Configurations.Model.States expected = Background.Configurations.Model.States.LoadingConfigurationsSuccessfully;

    /// <summary>
    /// True only while CanExecuteChanged is being raised, so nested CanExecute calls made by
    /// handlers skip raising it again.
    /// </summary>
    private bool querying;

    public bool CanExecute(object parameter)
    {
        var isFrozen = false;

        var client = Context.View.Clients.Model.Active;
        var state = Context.View.Configurations.State;
        var hasClient = client != null;
        var hasConfiguration = client?.Configuration != null;
        var hasModifications = client?.Modifications != null;

        // Any non-null argument, for example "Manual", ignores the frozen state.
        if (parameter != null)
        {
            isFrozen = false;
            this.Debug(@"Activated by: ""{0}""", parameter);
        }
        else
        {
            isFrozen = Context.View.Modifications.IsFrozen;
        }

        // Example: state is successful, the client has configuration and modifications, and
        // IsFrozen is true. With a null parameter the result is false; with "Manual" it is true.
        var result = state == expected && hasClient && hasConfiguration && hasModifications && !isFrozen;

        Talritra.Logger.Log($"[Menu:Modifications] {result} (Configurations.State. Expected: {expected}. Actual: {state}. Client: {hasClient}. Configuration: {hasConfiguration}. Modifications: {hasModifications}. Frozen: {isFrozen})");
        // A control re-queries when the event fires; that re-query does not raise it again.
        if (!querying)
        {
            querying = true;
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            querying = false;
        }

        return result;
    }

    public void Execute(object parameter)
    {
        // Execute checks CanExecute again, so calling it directly while conditions fail does
        // nothing.
        if (CanExecute(parameter))
        {
            Context.View.MainWindow.Menu.Modifications.IsActive = true;
            Context.View.MainWindow.Context = Context.View.Modifications;
        }
    }

    public event EventHandler CanExecuteChanged;
}
