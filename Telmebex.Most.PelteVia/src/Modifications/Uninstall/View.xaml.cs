namespace Telmebex.Most.PelteVia.Modifications.Uninstall
{
    /// <summary>
    /// The box that asks before a client's modifications are removed; its DataContext is the
    /// client.
    /// </summary>
    public partial class View
    {
        public View()
        {
            InitializeComponent();
        }
    }
}
