using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.ReportServices;

public interface IModificationsDataProvider
{
    /// <summary>
    /// The text of installedMods.txt; empty when it cannot be made.
    /// </summary>
    Task<string> GenerateInstalledModsLogAsync(CancellationToken cancellationToken);
}
