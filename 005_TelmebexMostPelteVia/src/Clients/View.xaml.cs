namespace Telmebex.Most.PelteVia.Clients
{
    /// <summary>
    /// The detected game clients; the one chosen is the active client.
    /// </summary>
    public partial class View
    {
        public View()
        {
            InitializeComponent();
        }

        public Engine.Model.Clients Model
        {
            get => (Engine.Model.Clients)DataContext;
            set => DataContext = value;
        }

        public Engine.Model.Client Active => Model.Active;

        public Handler.Selector Handler { get; set; }
    }
}
