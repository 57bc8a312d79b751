using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telmebex.Most.Common.Services.TrayService;

/// <summary>
/// The program's icon in the notification area. It is created on the thread that first resolves
/// the service (the UI thread) and leaves the area when the service is disposed.
/// </summary>
public class TrayService : ITrayService, IDisposable
{
    private const int NoticeTimeout = 5000;
    private readonly NotifyIcon _notifyIcon;
    // Windows does not report every way a notice leaves the screen, so it counts as gone at the
    // latest after its timeout.
    private DateTime _noticeShownUntil;

    public TrayService()
    {
        _notifyIcon = new NotifyIcon
        {
            Icon = SystemIcons.Application,
            Text = Talritra.Resources.Message("Talritra.Tray.Text"),
            Visible = true
        };
        _notifyIcon.BalloonTipClosed += (sender, e) => _noticeShownUntil = DateTime.MinValue;
        _notifyIcon.BalloonTipClicked += (sender, e) => _noticeShownUntil = DateTime.MinValue;
    }

    public void ShowNotification(string title, string message, ToolTipIcon icon, bool rewrite)
    {
        if (!rewrite && DateTime.Now < _noticeShownUntil)
        {
            Talritra.Logger.Log($"[Tray][Skip]{title}: {message}");
            return;
        }

        _noticeShownUntil = DateTime.Now.AddMilliseconds(NoticeTimeout);
        _notifyIcon.ShowBalloonTip(NoticeTimeout, title, message, icon);
    }

    public void NotifyReportGenerationCompleted(bool isSuccess, bool cancelled)
    {
        var (key, icon) = cancelled ? ("Most.Report.Cancelled", ToolTipIcon.Warning)
            : isSuccess ? ("Most.Report.Generated", ToolTipIcon.Info)
            : ("Most.Report.Failed", ToolTipIcon.Error);
        ShowNotification(Talritra.Resources.Message("Talritra.Tray.Text"), Talritra.Resources.Message(key), icon, true);
    }

    public void Dispose()
    {
        _notifyIcon.Dispose();
    }
}
