using System.Windows.Forms;

namespace Telmebex.Most.Common.Services.TrayService;

public interface ITrayService
{
    void ShowNotification(string title, string message, ToolTipIcon icon);

    /// <summary>
    /// Outcome of a report generation run; cancellation is passed apart from success.
    /// </summary>
    void NotifyReportGenerationCompleted(bool isSuccess, bool cancelled);
}
