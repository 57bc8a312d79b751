using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Clients
{
    public static class Commands
    {
        /// <summary>
        /// The parameter is the Engine.Model.Client to make active.
        /// </summary>
        public static ICommand SelectClient { get; } = new RoutedCommand(nameof(SelectClient), typeof(Window));
    }
}
