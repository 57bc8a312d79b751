/*
 * Command that switches the main window to the settings view, following the same pattern as the
 * modifications command. Here the active client must exist and not be empty. The frozen state
 * always applies, whatever parameter is passed.
 */
using System;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Menu.Command;


public class SelectSettingsItem : ICommand
{
    private const Background.Configurations.Model.States expected = Background.Configurations.Model.States.LoadingConfigurationsSuccessfully;

    private bool querying;

    public bool CanExecute(object parameter)
    {
        var isFrozen = Context.View.Modifications.IsFrozen;
        var state = Context.View.Configurations.State;
        var client = Context.View.Clients.Model.Active;
        // A null client fails this pattern, so a missing client and an empty client both disable
        // the command.
        var hasClient = client is { IsEmpty: false };

        var result = state == expected && hasClient && !isFrozen;

        Talritra.Logger.Log($"[Menu:Settings] {result} (Configurations.State. Expected: {expected}. Actual: {state}. Frozen: {isFrozen})");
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
        // The menu item is marked active before the window context changes to the settings view.
        if (CanExecute(parameter))
        {
            Context.View.MainWindow.Menu.Settings.IsActive = true;
            Context.View.MainWindow.Context = Context.View.Settings;
        }
    }

    public event EventHandler CanExecuteChanged;
}
