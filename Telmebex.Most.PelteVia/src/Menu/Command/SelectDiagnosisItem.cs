using System;
using System.Windows.Input;
using States = Telmebex.Most.Background.TraceRoute.Model.States;

namespace Telmebex.Most.PelteVia.Menu.Command;

/// <summary>
/// Opens the route trace to the content server and starts a scan unless one runs.
/// </summary>
public class SelectDiagnosisItem : ICommand
{
    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter)
    {
        var view = Telmebex.Most.Settings.TraceRoute.Context.View;
        Talritra.Logger.Log($"[Menu:Diagnosis] {view.Model.State}");
        Context.View.MainWindow.Menu.Diagnosis.IsActive = true;
        Context.View.MainWindow.Context = view;
        if (view.Model.State != States.Scan && view.Model.State != States.Process)
        {
            view.Model.State = States.Scan;
        }
    }

    public event EventHandler CanExecuteChanged;
}
