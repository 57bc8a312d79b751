using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Modifications.Command
{
    /// <summary>
    /// Makes the state anew after an interrupted or failed install.
    /// </summary>
    public class Continue : RoutedCommand
    {
        public Continue() : base("Modifications.Continue", typeof(Window))
        {
        }
    }
}
