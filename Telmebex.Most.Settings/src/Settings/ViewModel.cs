using Telmebex.Most.Common.Services.AutostartService;
using Telmebex.Most.Engine.Services;

namespace Telmebex.Most.Settings.Settings
{
    /// <summary>
    /// Each change is kept at once: the settings are saved, the autostart is written.
    /// </summary>
    public class ViewModel
    {
        private readonly ISettingsService _settingsService;
        private readonly IStartupService _startupService;

        public ViewModel(ISettingsService settingsService, IStartupService startupService)
        {
            _settingsService = settingsService;
            _startupService = startupService;
        }

        /// <summary>
        /// Read at start, so a change applies from the next start.
        /// </summary>
        public bool AutoUpdateMods
        {
            get => _settingsService.CurrentSettings.AutoUpdateMods;
            set
            {
                _settingsService.CurrentSettings.AutoUpdateMods = value;
                _settingsService.Save();
            }
        }

        public bool StartWithWindows
        {
            get => _startupService.IsEnabled;
            set => _startupService.IsEnabled = value;
        }
    }
}
