using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Modifications.Command
{
    /// <summary>
    /// Checks an item of the group tree; the parameter is a Modifications.Item.ViewModel.
    /// </summary>
    public class Select : RoutedCommand
    {
        public Select() : base("Modifications.Select", typeof(Window))
        {
        }
    }
}
