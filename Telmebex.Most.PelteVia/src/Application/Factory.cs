using Talritra;

namespace Telmebex.Most.PelteVia.Application
{
    public static class Factory
    {
        private static View view;

        /// <summary>
        /// One shared view, so every state change reaches the one StateProcessor.
        /// </summary>
        public static View View() => view ??= new View();

        /// <summary>
        /// The StateProcessor of the services, given the view.
        /// </summary>
        public static Handler.StateProcessor Handler(View view)
        {
            var handler = ServiceLocator.GetService<Handler.StateProcessor>();
            handler.View = view;
            return handler;
        }
    }
}
