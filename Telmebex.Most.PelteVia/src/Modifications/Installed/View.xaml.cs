/*
 * Passes mouse-wheel scrolling from the tree view up to its parent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Telmebex.Most.PelteVia.Modifications.Installed
{
    /// <summary>
    /// Logic of the view.xaml
    /// </summary>
    public partial class View : UserControl
    {
        public View()
        {
            InitializeComponent();
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!e.Handled)
            {
                // The original event is marked handled so the tree does not scroll. A fresh
                // MouseWheel event, with Handled still false, is raised on the tree's parent so
                // the surrounding element scrolls; sender must be a TreeView.
                e.Handled = true;
                var eventArgument = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArgument.RoutedEvent = MouseWheelEvent;
                eventArgument.Source = sender;
                var parent = ((TreeView)sender).Parent as UIElement;
                parent.RaiseEvent(eventArgument);
            }
        }
    }
}
