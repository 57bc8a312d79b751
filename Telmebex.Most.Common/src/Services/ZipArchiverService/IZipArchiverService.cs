using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.ZipArchiverService;

public interface IZipArchiverService
{
    /// <summary>
    /// Packs every file under the source folder, keeping the relative paths.
    /// </summary>
    Task CreateArchiveAsync(string sourceFolder, string archivePath, CancellationToken cancellationToken);
}
