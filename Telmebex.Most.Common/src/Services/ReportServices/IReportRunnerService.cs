using System;
using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.ReportServices;

public interface IReportRunnerService
{
    /// <summary>
    /// A cancelled report ends normally; a failed one throws.
    /// </summary>
    Task RunReportGenerationAsync(IProgress<ReportProgressInfo> progress);

    void CancelReportGeneration();
}
