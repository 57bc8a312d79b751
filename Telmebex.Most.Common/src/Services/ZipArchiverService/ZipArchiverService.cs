using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.ZipArchiverService;

public class ZipArchiverService : IZipArchiverService
{
    public Task CreateArchiveAsync(string sourceFolder, string archivePath, CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            using var archive = ZipFile.Open(archivePath, ZipArchiveMode.Create);
            // Recursive. Entry names are relative to the source folder, so that folder's own name
            // is not in the archive.
            foreach (var file in Directory.EnumerateFiles(sourceFolder, "*", SearchOption.AllDirectories))
            {
                cancellationToken.ThrowIfCancellationRequested();
                // The zip format uses forward slashes as separators.
                archive.CreateEntryFromFile(file, Path.GetRelativePath(sourceFolder, file).Replace('\\', '/'));
            }
        }, cancellationToken);
    }
}
