/*
 * Binds the menu's SelectItem routed command to a handler that maps the chosen item's name to the
 * matching page command and runs it.
 */
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Menu
{
    /// <summary>
    /// Turns the choice of a menu item into the command that opens its page.
    /// </summary>
    public class Handler : Talritra.Application.Handler.WindowHandler
    {
        public Handler() =>
            Bindings = [new CommandBinding(Commands.SelectItem, OnSelectItem)];

        private void OnSelectItem(object sender, ExecutedRoutedEventArgs e)
        {
            // A parameter that is not an Item.ViewModel, or a name matching no case, does nothing.
            switch ((e.Parameter as Item.ViewModel)?.Name)
            {
                case Normal.Clients: Commands.SelectClientsItem.Execute(null); break;
                case Normal.Modifications: Commands.SelectModificationsItem.Execute(null); break;
                case Normal.Settings: Commands.SelectSettingsItem.Execute(null); break;
                case Downloading.Diagnosis: Commands.SelectDiagnosisItem.Execute(null); break;
            }
        }
    }
}
