namespace Telmebex.Most.PelteVia.Modifications.Status
{
    /// <summary>
    /// The status panel of the modifications page: the install state (Model), the download
    /// progress, the install and continue buttons and the Play button.
    /// </summary>
    public partial class View
    {
        public View()
        {
            InitializeComponent();
        }

        public Model Model { get; } = new();

        public Background.Model DownloadProgress { get; } = new();

        public ViewModel ViewModel
        {
            get { return (ViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
