/*
 * Defines a routed command named Settings.Menu.SelectItem, with Window as its owner type.
 */
using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.Settings.Menu.Command
{
    public class SelectItem : RoutedCommand
    {
        public SelectItem() : base("Settings.Menu.SelectItem", typeof(Window))
        {
        }
    }
}
