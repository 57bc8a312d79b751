/*
 * Registers the application's services in a dependency-injection collection, mostly as singletons
 * created on first request. Several registrations use factory lambdas that pull dependencies from
 * the provider, so the auto-update, log-collection and report-runner services are assembled from
 * other registrations made here. These lambdas run only when a service is first resolved, so the
 * order of registration within this method does not decide what they receive. Only the settings
 * and information view models are transient.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Telmebex.Most.Common.Services.AutoupdateServise;
using Telmebex.Most.Common.Services.AutostartService;
using Telmebex.Most.Common.Services.NavigationService;
using Telmebex.Most.Common.Services.ReportServices;
using Telmebex.Most.Common.Services.TrayService;
using Telmebex.Most.Common.Services.ZipArchiverService;
using Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider;
using Telmebex.Most.PelteVia.MainWindow.Services.Report;
using Telmebex.Most.PelteVia.Modifications;
using Telmebex.Model.Raw;
using Telmebex.Most.Engine.Services;

namespace Telmebex.Most.PelteVia.MainWindow.Infrastructure;

public static class ServiceLocatorExtension
{
    public static void ConfigureServices(ServiceCollection services)
    {
        // Add the services with DI
         services.AddSingleton<ITrayService, TrayService>();
         services.AddSingleton<ISettingsService, SettingsService>();
         services.AddSingleton<IStartupService, StartupService>();

         // The navigation service is constructed through the WPF application dispatcher. It is
         // therefore created on the UI thread even when first resolved from another thread, which
         // requires Application.Current to exist at that moment.
         services.AddSingleton<INavigationService>(provider =>
             System.Windows.Application.Current.Dispatcher.Invoke(() =>
                 new Services.NavigationService.NavigationService()));

         // регисрируем IModUpdateDataProviderLogger
         services.AddSingleton<IModUpdateDataProviderLogger>(provider =>
             new ModUpdateDataProviderLogger());

         // регистрируем IModUpdateLogger
         services.AddSingleton<IModUpdateLogger>(provider =>
             new CommonModUpdateLogger());

         // регистрируем IStatusManager
         services.AddSingleton<IStatusManager, StatusManager>();

         // регистрируем IVersionChecker
         services.AddSingleton<IVersionChecker, VersionChecker>();

         // регистрируем IUpdateProcessManager
         services.AddSingleton<IUpdateProcessManager, UpdateProcessManager>();

         // регистрируем IClientChecker
         services.AddSingleton<IClientChecker, ClientChecker>();

         // регистрируем IModAutoUpdateService
         services.AddSingleton<IModAutoUpdateService>(provider =>
         {
             // GetService returns null for an unregistered type instead of throwing, so these
             // dependencies are passed on without a check.
             var modUpdateDataProvider = provider.GetService<IModUpdateDataProvider>();
             var logger = provider.GetService<IModUpdateLogger>();
             // Falls back to 30 * 60 * 1000 = 1,800,000 when the settings service, its current
             // settings or the interval is null.
             var autoUpdateInterval = provider.GetService<ISettingsService>()?.CurrentSettings?.AutoUpdateInterval ?? 30 * 60 * 1000;

             return new ModAutoUpdateService(modUpdateDataProvider, logger, autoUpdateInterval);
         });

         // регистрируем IModUpdateDataProvider
         services.AddSingleton<IModUpdateDataProvider>(provider =>
         {
             var trayService = provider.GetService<ITrayService>();
             var logger = provider.GetService<IModUpdateDataProviderLogger>();
             var statusManager = provider.GetService<IStatusManager>();
             var versionChecker = provider.GetService<IVersionChecker>();
             var updateProcessManager = provider.GetService<IUpdateProcessManager>();
             var clientChecker = provider.GetService<IClientChecker>();
             // A factory delegate is passed instead of an instance, so every call to it creates a
             // new KillClient.
             Func<Clients.Handler.KillClient> killClient = () => new Clients.Handler.KillClient();

             return new ModUpdateDataProvider(trayService, logger, killClient, statusManager, versionChecker, updateProcessManager, clientChecker);
         });

         services.AddSingleton<Application.Handler.StateProcessor>();
         services.AddSingleton<Handlers>();
         services.AddSingleton<Modifications.Handler.StateProcessor>();
         services.AddSingleton<Modifications.View>();
         services.AddSingleton<MediaPlayer>();
         // A single resolve of a service type returns its last registration. This one builds the
         // instance with View set from Application.Factory.View().
         services.AddSingleton<Telmebex.Most.PelteVia.Application.Handler.StateProcessor>(provider =>
         {
             var view = Application.Factory.View();
             return new Telmebex.Most.PelteVia.Application.Handler.StateProcessor() { View = view };
         });

         // Transient, so every resolve produces a new view model.
         services.AddTransient<Most.Settings.Settings.ViewModel>();
         services.AddSingleton<Factory>();

         services.AddTransient<Most.Settings.Information.ViewModel>();

         services.AddSingleton<Modifications.Handlers>();

         // регистрируем IModificationsDataProvider
         services.AddSingleton<IModificationsDataProvider>(provider => new ModificationsDataProvider(provider.GetService<Most.PelteVia.Modifications.View>()));

         services.AddSingleton<ILogCollectorService>(provider => new LogCollectorService(provider.GetService<IModificationsDataProvider>()));
         services.AddSingleton<IZipArchiverService, ZipArchiverService>();
         services.AddSingleton<IReportService, ReportService>();

         // Combines the report service with the tray service. Both are singletons here, so the
         // runner shares them with every other consumer.
         services.AddSingleton<IReportRunnerService>(provider =>
         {
             var reportService = provider.GetService<IReportService>();
             var trayService = provider.GetService<ITrayService>();
             return new ReportRunnerService(reportService, trayService);
         });
    }
}
