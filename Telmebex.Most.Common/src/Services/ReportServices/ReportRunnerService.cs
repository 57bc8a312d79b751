using System;
using System.Threading;
using System.Threading.Tasks;
using Telmebex.Most.Common.Services.TrayService;

namespace Telmebex.Most.Common.Services.ReportServices;

/// <summary>
/// Runs one report at a time and owns its cancellation. Called on the UI thread; it resumes there,
/// so the tray is told from the UI thread. A failure is left to the caller, which tells the tray.
/// </summary>
public class ReportRunnerService : IReportRunnerService
{
    private readonly IReportService _reportService;
    private readonly ITrayService _trayService;
    private CancellationTokenSource _cancellation;

    public ReportRunnerService(IReportService reportService, ITrayService trayService)
    {
        _reportService = reportService ?? throw new ArgumentNullException(nameof(reportService));
        _trayService = trayService ?? throw new ArgumentNullException(nameof(trayService));
    }

    public async Task RunReportGenerationAsync(IProgress<ReportProgressInfo> progress)
    {
        using var cancellation = new CancellationTokenSource();
        _cancellation = cancellation;
        try
        {
            await _reportService.GenerateReportAsync(progress, cancellation.Token);
            _trayService.NotifyReportGenerationCompleted(isSuccess: true, cancelled: false);
        }
        catch (OperationCanceledException) when (cancellation.IsCancellationRequested)
        {
            Talritra.Logger.Log("[Report][Cancel]");
            progress.Report(new ReportProgressInfo(0, Talritra.Resources.Message("Most.Report.Cancelled")));
            _trayService.NotifyReportGenerationCompleted(isSuccess: false, cancelled: true);
        }
        finally
        {
            _cancellation = null;
        }
    }

    public void CancelReportGeneration()
    {
        _cancellation?.Cancel();
    }
}
