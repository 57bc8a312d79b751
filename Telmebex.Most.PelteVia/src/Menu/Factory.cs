/*
 * Attaches a new view model to a given menu view and returns that same view; it also creates menu
 * handlers.
 */
namespace Telmebex.Most.PelteVia.Menu
{
    public static class Factory
    {
        /// <summary>
        /// The menu starts Normal.
        /// </summary>
        public static View Build(View view)
        {
            view.ViewModel = new ViewModel { State = ViewModel.States.Normal };
            return view;
        }

        public static Handler Handler() => new();
    }
}
