using System;
using System.Drawing;
using System.Windows.Forms;
using Telmebex.Most.Common.Services.NavigationService;

namespace Telmebex.Most.Common.Services.TrayService;

/// <summary>
/// The program's icon in the notification area. It is created on the thread that first resolves
/// the service (the UI thread) and leaves the area when the service is disposed. Its menu opens a
/// section of the main window and brings the window forward.
/// </summary>
public class TrayService : ITrayService, IDisposable
{
    private const int NoticeTimeout = 5000;
    private readonly NotifyIcon _notifyIcon;

    public TrayService(INavigationService navigationService)
    {
        _notifyIcon = new NotifyIcon
        {
            Icon = SystemIcons.Application,
            Text = Talritra.Resources.Message("Talritra.Tray.Text"),
            ContextMenuStrip = new ContextMenuStrip(),
            Visible = true
        };
        foreach (var (section, key) in new[] { ("Modifications", "Menu.Item.Modifications"), ("Settings", "Menu.Item.Settings"), ("Information", "Settings.Menu.Item.Information") })
        {
            _notifyIcon.ContextMenuStrip.Items.Add(Talritra.Resources.Message(key), null, async (sender, e) =>
            {
                var window = System.Windows.Application.Current.MainWindow;
                window.Show();
                if (window.WindowState == System.Windows.WindowState.Minimized)
                {
                    window.WindowState = System.Windows.WindowState.Normal;
                }
                window.Activate();
                await navigationService.NavigateToAsync(section);
            });
        }
    }

    public void ShowNotification(string title, string message, ToolTipIcon icon)
    {
        _notifyIcon.ShowBalloonTip(NoticeTimeout, title, message, icon);
    }

    public void NotifyReportGenerationCompleted(bool isSuccess, bool cancelled)
    {
        var (key, icon) = cancelled ? ("Most.Report.Cancelled", ToolTipIcon.Warning)
            : isSuccess ? ("Most.Report.Generated", ToolTipIcon.Info)
            : ("Most.Report.Failed", ToolTipIcon.Error);
        ShowNotification(Talritra.Resources.Message("Talritra.Tray.Text"), Talritra.Resources.Message(key), icon);
    }

    public void Dispose()
    {
        _notifyIcon.Dispose();
    }
}
