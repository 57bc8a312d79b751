using System;
using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.ReportServices;

public interface IReportService
{
    /// <summary>
    /// Returns the path of the new archive.
    /// </summary>
    Task<string> GenerateReportAsync(IProgress<ReportProgressInfo> progress, CancellationToken cancellationToken);
}
