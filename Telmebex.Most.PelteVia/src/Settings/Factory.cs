/*
 * Builds the settings view, first filling the static Context.View slots of the settings subviews,
 * then creating the shell and its menu. The Menu context is assigned last because its Build call
 * needs the finished shell; Handler later reads these static slots.
 */
namespace Telmebex.Most.PelteVia.Settings;

public static class Factory {
    public static PelteVia.Settings.View View(
        Engine.Model.Clients clients,
        Talritra.Application.Model.Window mainWindow,
        Engine.Services.ISettingsService settingsService,
        Common.Services.AutostartService.IStartupService startupService
    ) {
        // Each call replaces any earlier view held in its slot.
        Telmebex.Most.Settings.Settings.Context.View = Telmebex.Most.Settings.Settings.Factory.View(clients, settingsService, startupService);
        Telmebex.Most.Settings.Information.Context.View = Telmebex.Most.Settings.Information.Factory.View(clients);
        Telmebex.Most.Settings.TraceRoute.Context.View = Telmebex.Most.Settings.TraceRoute.Factory.View();
        Telmebex.Most.Settings.Updates.Context.View = Telmebex.Most.Settings.Updates.Factory.View(clients, mainWindow);
        var view = new PelteVia.Settings.View();
        Telmebex.Most.Settings.Menu.Context.View = Telmebex.Most.Settings.Menu.Factory.Build(
            view.Menu,
            view
        );

        return view;
    }
}
