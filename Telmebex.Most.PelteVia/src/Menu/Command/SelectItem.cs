using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Menu.Command
{
    /// <summary>
    /// Sent by a menu item with its Item.ViewModel; Menu.Handler opens the page.
    /// </summary>
    public class SelectItem : RoutedCommand
    {
        public SelectItem() : base("Menu.SelectItem", typeof(Window))
        {
        }
    }
}
