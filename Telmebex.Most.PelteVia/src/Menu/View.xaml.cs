/*
 * Code-behind of the menu: its view model lives in DataContext, and the item shortcuts read
 * through it.
 */
namespace Telmebex.Most.PelteVia.Menu
{
    /// <summary>
    /// The main menu; the items it shows follow ViewModel.State.
    /// </summary>
    public partial class View
    {
        public View()
        {
            InitializeComponent();
        }

        public ViewModel ViewModel
        {
            get => (ViewModel)DataContext;
            set => DataContext = value;
        }

        public Handler Handler { get; set; }

        /// <summary>
        /// These go through ViewModel, so reading them before a view model is set throws;
        /// Factory.Build sets one.
        /// </summary>
        public Item.ViewModel Clients => ViewModel.Clients;
        public Item.ViewModel Modifications => ViewModel.Modifications;
        public Item.ViewModel Settings => ViewModel.Settings;
        public Item.ViewModel Diagnosis => ViewModel.Diagnosis;
    }
}
