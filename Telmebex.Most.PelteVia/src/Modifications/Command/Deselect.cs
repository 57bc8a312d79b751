using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Modifications.Command
{
    /// <summary>
    /// Unchecks an item of the group tree, or with no parameter brings the selection back to the installed set.
    /// </summary>
    public class Deselect : RoutedCommand
    {
        public Deselect() : base("Modifications.Deselect", typeof(Window))
        {
        }
    }
}
