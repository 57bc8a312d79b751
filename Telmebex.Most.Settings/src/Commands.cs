using System.Windows;
using System.Windows.Input;

using Telmebex.Most.Settings.Menu.Command;

namespace Telmebex.Most.Settings
{
    /// <summary>
    /// Each command is created once and shared by everything that uses it, so the menu's
    /// handlers can bind them before Initialize.
    /// </summary>
    public static class Commands
    {
        public static ICommand SelectItem { get; } = new SelectItem();
        public static ICommand SelectSettingsItem { get; } = new SelectSettingsItem();
        public static ICommand SelectUpdatesItem { get; } = new SelectUpdatesItem();
        public static ICommand SelectInformationItem { get; } = new SelectInformationItem();
        public static ICommand SelectTraceRouteItem { get; } = new SelectTraceRouteItem();

        /// <summary>
        /// The parameter is a TraceRoute.ViewModel.
        /// </summary>
        public static ICommand CopyTraceRouteToClipboard { get; } = new RoutedCommand(nameof(CopyTraceRouteToClipboard), typeof(Window));

        /// <summary>
        /// Opens the first page of the settings, so the settings are never shown empty.
        /// </summary>
        public static void Initialize() => SelectSettingsItem.Execute(null);
    }
}
