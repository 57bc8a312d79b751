/*
 * Top-level view that resolves services, builds the main window and every sub-view from a Model,
 * and can produce a fresh Model back. Construction only builds; Show then attaches handlers,
 * registers the view in AppContext, brings the window up and starts background work.
 */
using Talritra;

namespace Telmebex.Most.PelteVia {
    public class View {
        public Handler Handler;
        
        public View(Model model) {
            var factory = ServiceLocator.GetService<PelteVia.MainWindow.Factory>();
            var applicationHandler = ServiceLocator.GetService<PelteVia.Application.Handler.StateProcessor>();
            var settingsService = ServiceLocator.GetService<Engine.Services.ISettingsService>();
            var startupService = ServiceLocator.GetService<Common.Services.AutostartService.IStartupService>();
            var modificationsHandler =
                ServiceLocator.GetService<PelteVia.Modifications.Handler.StateProcessor>();
            Application = PelteVia.Application.Factory.View();
            applicationHandler.View = PelteVia.Application.Factory.View();
            // Chained assignment: the same window is stored both in the current application and in
            // MainWindow.
            CurrentApp.MainWindow.Window = MainWindow = factory.View(
                model.MainWindow,
                settingsService,
                modificationsHandler,
                Application
            );

            Clients = PelteVia.Clients.Factory.View(model.Clients);
            Application = PelteVia.Application.Factory.View();
            Configurations = PelteVia.Configurations.Factory.View();
            Modifications = PelteVia.Modifications.Factory.View(model.MediaPlayer);
            // Clients must be built before this line, since Settings takes Clients.Model.
            Settings = PelteVia.Settings.Factory.View(Clients.Model, model.MainWindow,settingsService, startupService);
        }

        /// <summary>
        /// Builds a new snapshot on every read, so callers get the current state rather than a
        /// cached copy.
        /// </summary>
        public Model Model => new Model() {
            MainWindow = MainWindow.Model,
            Clients = Engine.Factory.Model.Clients.Generate(Clients.Model),
            MediaPlayer = Modifications.PlayerModel
        };

        private Talritra.Application.CurrentApplication CurrentApp => ServiceLocator.GetService<Talritra.Application.CurrentApplication>();
        public Clients.View Clients { get; set; }
        public Configurations.View Configurations { get; set; }
        public Modifications.View Modifications { get; set; }
        public Settings.View Settings { get; set; }
        public MainWindow.View MainWindow { get; set; }
        public Application.View Application { get; set; }

        public void Show() {
            // Handler is created here rather than in the constructor because it reads the
            // sub-views and the static settings contexts, which exist only after construction.
            Handler = new Handler(this);
            AppContext.SetView(this);
            MainWindow.Show();
            MainWindow.Activate();
            // Toggling Topmost on and then off raises the window above others without leaving it
            // always on top.
            MainWindow.Topmost = true;
            MainWindow.Topmost = false;
            MainWindow.Focus();
            Application.State = Background.Application.Model.States.ReadyToWork;

            Telmebex.Most.Settings.Commands.Initialize();
            var settingsService = ServiceLocator.GetService<Engine.Services.ISettingsService>();
            var autoUpdateService = ServiceLocator.GetService<Common.Services.AutoupdateServise.IModAutoUpdateService>();
            // Auto updates start only when the saved setting asks for them.
            if (settingsService.CurrentSettings.AutoUpdateMods)
            {
                autoUpdateService.StartAutoUpdates();
            }
        }
    }
}
