/*
 * Wraps a single menu item model in a new item view model.
 */
namespace Telmebex.Most.Settings.Menu.Item
{
    public static class Factory
    {
        public static ViewModel ViewModel(Model model) =>
            new ViewModel
            {
                Model = model
            };
    }
}
