using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Modifications.Command
{
    /// <summary>
    /// Installs the selection of the shown client.
    /// </summary>
    public class Install : RoutedCommand
    {
        public Install() : base("Modifications.Install", typeof(Window))
        {
        }
    }
}
