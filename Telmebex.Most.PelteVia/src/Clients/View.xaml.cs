namespace Telmebex.Most.PelteVia.Clients
{
    /// <summary>
    /// The detected game clients; the one chosen is the active client. The list is read anew each
    /// time it is shown, since an update may detect the clients again.
    /// </summary>
    public partial class View
    {
        private Engine.Model.Clients model;

        public View()
        {
            InitializeComponent();
            IsVisibleChanged += (sender, e) =>
            {
                DataContext = null;
                DataContext = model;
            };
        }

        public Engine.Model.Clients Model
        {
            get => model;
            set => DataContext = model = value;
        }

        public Engine.Model.Client Active => Model.Active;

        public Handler.Selector Handler { get; set; }
    }
}
