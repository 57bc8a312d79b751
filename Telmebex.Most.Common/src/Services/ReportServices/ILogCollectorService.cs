using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.ReportServices;

public interface ILogCollectorService
{
    /// <summary>
    /// Writes installedMods.txt and a copy of the program's log folder (as Logs) into the folder.
    /// </summary>
    Task CollectAsync(string folder, CancellationToken cancellationToken);
}
