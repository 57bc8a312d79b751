namespace Telmebex.Most.PelteVia.MainWindow.Services.TrayMenu;

/// <summary>
/// Enum representing different menu themes
/// </summary>
public enum MenuTheme
{
    /// <summary>
    /// Light theme for the tray menu
    /// </summary>
    Light,

    /// <summary>
    /// Dark theme for the tray menu
    /// </summary>
    Dark,

    /// <summary>
    /// Custom user-defined theme
    /// </summary>
    Custom
}
