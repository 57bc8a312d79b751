using System.Linq;

namespace Telmebex.Most.PelteVia.Groups
{
    public static class Factory
    {
        /// <summary>
        /// One tree per group (top item) of the view's client's configuration, the first one
        /// chosen; none without a client or configuration.
        /// </summary>
        public static void Build(View view)
        {
            view.DataContext = view.Client?.Configuration?.Items
                .Select(item => Modifications.Item.Factory.Generate(Talritra.Application.Language.Name, item.Name, view.Client))
                .ToList();
            view.List.SelectedIndex = 0;
        }

        /// <summary>
        /// The page's Selector (Modifications.Factory.Handler makes it without a view); it is
        /// given this page's groups view.
        /// </summary>
        public static Modifications.Handler.Selector Handler()
        {
            var modifications = Context.View.Modifications;
            modifications.Handler.Selector.View = modifications.Groups;
            return modifications.Handler.Selector;
        }
    }
}
