/*
 * Code-behind for an access-denied status view. Its hyperlink passes the corrupted modification
 * text to the storage unlocker and closes the windows that lock it.
 */
namespace Telmebex.Most.PelteVia.Application.Status.AccessDenied
{
    public partial class View
    {
        public View()
        {
            InitializeComponent();
        }

        private void OnHyperlinkClick(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // The cast needs DataContext to be this exact view model; any other type throws.
            var corruptedModification = ((Modifications.Status.ViewModel)DataContext).CorruptedModification;

            // A null or empty value skips the unlock.
            if (corruptedModification is { Length: > 0 })
            {
                Telmebex.Most.Engine.Storage.Unlocker.TextToFind = corruptedModification;
                Telmebex.Most.Engine.Storage.Unlocker.CloseLockingWindows();
            }
        }
    }
}
