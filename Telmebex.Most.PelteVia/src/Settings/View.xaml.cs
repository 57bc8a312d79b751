/*
 * Settings shell view whose Context property swaps the single element shown inside ViewHolder.
 */
using System.Windows;
using System.Windows.Input;

using Talritra.Control;


namespace Telmebex.Most.PelteVia.Settings {
    public partial class View : IView {
        public View() {
            InitializeComponent();
        }

        public UIElement Context {
            get {
                return ViewHolder.Children.Count > 0 ? ViewHolder.Children[0] : default;
            }
            // Clears first so ViewHolder never holds more than one child, and null leaves it
            // empty; the requery lets commands re-check CanExecute for the new content.
            set {
                ViewHolder.Children.Clear();
                if (value != null) {
                    ViewHolder.Children.Add(value);
                }
                CommandManager.InvalidateRequerySuggested();
            }
        }
    }
}
