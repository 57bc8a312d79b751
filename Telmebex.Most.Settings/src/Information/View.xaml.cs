/*
 * Holds the information view and the helpers around it. There is a static slot for a shared View,
 * and a factory that builds a view bound to a new view model carrying the given clients. The
 * control itself selects all of a TextBox's text on right-click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telmebex.Most.Settings.Information
{
    public static class Context
    {
        public static View View
        {
            get;
            set;
        }
    }

    public static class Factory
    {
        public static View View(Engine.Model.Clients clients = default)
        {
            var view = new View();
            view.ViewModel = new ViewModel()
            {
                Clients = clients
            };
            return view;
        }
    }

    public partial class View : UserControl
    {
        private object viewModel;

        public View()
        {
            InitializeComponent();
        }

        public object ViewModel
        {
            get => viewModel;
            // Setting ViewModel also makes it the DataContext, so bindings follow the new object.
            set => DataContext = viewModel = value;
        }

        private void OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                textBox.SelectAll();
            }
        }
    }
}
