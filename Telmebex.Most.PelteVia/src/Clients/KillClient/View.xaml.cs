namespace Telmebex.Most.PelteVia.Clients.KillClient
{
    /// <summary>
    /// The box that asks to close the running game; its DataContext is the client.
    /// </summary>
    public partial class View
    {
        public View()
        {
            InitializeComponent();
        }
    }
}
