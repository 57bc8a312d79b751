namespace Telmebex.Most.PelteVia.Modifications.Status
{
    public static class Factory
    {
        /// <summary>
        /// Gives the panel its view model over its own state and progress.
        /// </summary>
        public static void Build(View view)
        {
            view.ViewModel = new ViewModel(view.Model, view.DownloadProgress);
        }
    }
}
