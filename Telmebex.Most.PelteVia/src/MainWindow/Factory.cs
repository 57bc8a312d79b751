/*
 * Builds the main window view from the tray service given at construction and the settings, state
 * processor and application view given per call. It then fills the view's language and menu parts.
 */
using Talritra.Application.Model;
using System;
using Telmebex.Most.PelteVia.Modifications.Handler;

namespace Telmebex.Most.PelteVia.MainWindow;

public class Factory
{
    /// <summary>
    /// The same tray service goes to every view this factory builds.
    /// </summary>
    private readonly Common.Services.TrayService.ITrayService _trayService;

    public Factory(Common.Services.TrayService.ITrayService trayService)
    {
        _trayService = trayService;
    }

    /// <summary>
    /// Builds the main window view and fills its Languages and Menu before returning it.
    /// </summary>
    public View View(Window model, Engine.Services.ISettingsService settingsService, StateProcessor stateInstall, Application.View applicationView)
    {
        // Model is set in the initializer, so it is in place before Languages and Menu are built.
        var result = new View(settingsService, stateInstall, _trayService, applicationView)
        {
            Model = model
        };

        Languages.Factory.Build(result.Languages);
        Menu.Factory.Build(result.Menu);

        return result;
    }
}
