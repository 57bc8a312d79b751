using System.Windows;
using System.Windows.Input;

namespace Talritra.Application.Handler {
    /// <summary>
    /// Shows a view as a modal box over the main window. The view's buttons send Commands.Ok and
    /// Commands.Cancel.
    /// </summary>
    public class MessageBoxHandler : WindowHandler {
        private System.Windows.Window box;

        /// <summary>
        /// Returns once Hide closes the box.
        /// </summary>
        protected void Show(object view, ExecutedRoutedEventHandler ok, ExecutedRoutedEventHandler cancel) {
            box = new System.Windows.Window {
                Owner = _currentApp.MainWindow.Window,
                Content = view,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false
            };
            box.CommandBindings.Add(new CommandBinding(Commands.Ok, ok));
            box.CommandBindings.Add(new CommandBinding(Commands.Cancel, cancel));
            box.ShowDialog();
        }

        protected void Hide() {
            box?.Close();
            box = null;
        }
    }
}
