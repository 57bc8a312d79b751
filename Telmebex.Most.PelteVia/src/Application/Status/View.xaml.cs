namespace Telmebex.Most.PelteVia.Application.Status
{
    /// <summary>
    /// The state of the program's update and its download progress.
    /// </summary>
    public partial class View
    {
        public View()
        {
            InitializeComponent();
            DataContext = this;
        }

        public Model Model { get; } = new();

        public Background.Model DownloadProgress { get; } = new();
    }
}
