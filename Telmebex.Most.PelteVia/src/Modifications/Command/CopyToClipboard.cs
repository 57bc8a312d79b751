using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Modifications.Command
{
    /// <summary>
    /// Copies the report of the installed modifications; the parameter is an Installed.ViewModel.
    /// </summary>
    public class CopyToClipboard : RoutedCommand
    {
        public CopyToClipboard() : base("Modifications.CopyToClipboard", typeof(Window))
        {
        }
    }
}
