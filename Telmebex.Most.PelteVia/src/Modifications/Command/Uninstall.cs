using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Modifications.Command
{
    /// <summary>
    /// Removes all modifications of a client; the parameter is a Client.ViewModel.
    /// </summary>
    public class Uninstall : RoutedCommand
    {
        public Uninstall() : base("Modifications.Uninstall", typeof(Window))
        {
        }
    }
}
