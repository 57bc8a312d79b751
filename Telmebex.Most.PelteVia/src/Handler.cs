/*
 * Wires handlers into the view tree: first the global context handlers of the Hole and CAT
 * libraries, then one handler per sub-view, then the settings menu and trace-route handlers.
 */
using Talritra.CAT;
using Talritra.Hole;

using Telmebex.Most.Background.Application;
using Telmebex.Most.CAT;
using Telmebex.Most.PelteVia.Client.Play;
using Telmebex.Most.PelteVia.Groups;
using Telmebex.Most.PelteVia.Menu;
using Telmebex.Most.Settings.Menu;
using Telmebex.Most.Settings.TraceRoute;

namespace Telmebex.Most.PelteVia {
    public class Handler {
        public Handler(View view) {
            Talritra.Hole.Context.Handler = Talritra.Hole.Factory.Context.Handler();
            Talritra.CAT.Context.Handler = Talritra.CAT.Factory.Context.Handler();
            Telmebex.Most.CAT.Context.Handler = Telmebex.Most.CAT.Factory.Context.Handler();

            view.Clients.Handler = Clients.Factory.Handler();
            // The Application, Configurations and Play handlers receive their own view; the other
            // handlers take none.
            view.Application.Handler = Application.Factory.Handler(view.Application);
            view.Configurations.Handler = Configurations.Factory.Handler(view.Configurations);
            view.Modifications.Handler = Modifications.Factory.Handler();
            view.Modifications.Groups.Handler = Groups.Factory.Handler();
            view.Modifications.Status.Play.Handler = Client.Play.Factory.Handler(view.Modifications.Status.Play);

            // These read the static Context.View values that Settings.Factory.View assigns, so a
            // Handler must only be created after the View constructor has built Settings;
            // View.Show does this.
            Telmebex.Most.Settings.TraceRoute.Context.View.Handler = Telmebex.Most.Settings.TraceRoute.Factory.Handler();
            Telmebex.Most.Settings.Menu.Context.View.Handler = Telmebex.Most.Settings.Menu.Factory.Handler();
            view.MainWindow.Menu.Handler = Menu.Factory.Handler();
        }
    }
}
