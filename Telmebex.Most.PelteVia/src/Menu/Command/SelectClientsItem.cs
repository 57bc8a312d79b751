using System;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Menu.Command;

/// <summary>
/// Opens the page of the detected clients unless the modifications are frozen.
/// </summary>
public class SelectClientsItem : ICommand
{
    public bool CanExecute(object parameter)
    {
        var result = !Context.View.Modifications.IsFrozen;
        Talritra.Logger.Log($"[Menu:Clients] {result}");
        return result;
    }

    public void Execute(object parameter)
    {
        if (CanExecute(parameter))
        {
            Context.View.MainWindow.Menu.Clients.IsActive = true;
            Context.View.MainWindow.Context = Context.View.Clients;
        }
    }

    public event EventHandler CanExecuteChanged;
}
