using System.Windows.Forms;

namespace Telmebex.Most.Common.Services.TrayService;

public interface ITrayService
{
    /// <summary>
    /// Without rewrite, a notice still on screen stays and the new one is dropped.
    /// </summary>
    void ShowNotification(string title, string message, ToolTipIcon icon, bool rewrite);

    void NotifyReportGenerationCompleted(bool isSuccess, bool cancelled);
}
