using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using Talritra;
using Talritra.Application.Interfaces;
using Storage = Telmebex.Most.Configuration.Storage.Raw.Storage;

namespace Telmebex.Most.PelteVia
{
    /// <summary>
    /// The start: services, the saved model, the main view; the model is saved back on exit.
    /// </summary>
    public partial class App
    {
        public const string FileName = "pelteVia.xml";

        private static string Path => Talritra.Factory.Path.Combine(Storage.Path, FileName);

        private View view;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Handlers read CurrentApplication as they are built, so it is registered first.
            var services = new ServiceCollection();
            services.AddSingleton<Talritra.Application.CurrentApplication>();
            services.AddSingleton<IDialogService, Talritra.Application.DialogService>();
            PelteVia.MainWindow.Infrastructure.ServiceLocatorExtension.ConfigureServices(services);
            ServiceLocator.Provider = services.BuildServiceProvider();

            var model = Storage.Load<Model>(Path) ?? new Model { MainWindow = new(), MediaPlayer = new() };
            Logger.Log($"[App][Start]{Path}");

            // Handlers built in Show read Context.View.
            Context.View = view = new View(model);
            view.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (view != null)
            {
                Storage.Save(Path, view.Model);
            }
            // Takes the tray icon away with the program.
            (ServiceLocator.GetService<Common.Services.TrayService.ITrayService>() as System.IDisposable)?.Dispose();
            base.OnExit(e);
        }
    }
}
