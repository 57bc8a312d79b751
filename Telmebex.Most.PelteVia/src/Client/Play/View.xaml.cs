using System.Windows;

namespace Telmebex.Most.PelteVia.Client.Play
{
    /// <summary>
    /// The Play button, which starts the active client's game through the handler.
    /// </summary>
    public partial class View
    {
        public View()
        {
            InitializeComponent();
            DataContext = ViewModel;
        }

        public ViewModel ViewModel { get; } = new();

        public Handler Handler { get; set; }

        private void OnPlay(object sender, RoutedEventArgs e)
        {
            Handler?.Run();
        }
    }
}
