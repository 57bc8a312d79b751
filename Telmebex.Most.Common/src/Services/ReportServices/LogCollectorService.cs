using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.ReportServices;

public class LogCollectorService : ILogCollectorService
{
    private readonly IModificationsDataProvider _modificationsDataProvider;

    public LogCollectorService(IModificationsDataProvider modificationsDataProvider)
    {
        _modificationsDataProvider = modificationsDataProvider ?? throw new ArgumentNullException(nameof(modificationsDataProvider));
    }

    /// <summary>
    /// The modifications text is asked for on the caller's thread, because the provider reads the
    /// views; the files are written on the thread pool. The logs are copied last, so they hold the
    /// lines about this report too.
    /// </summary>
    public async Task CollectAsync(string folder, CancellationToken cancellationToken)
    {
        var installedMods = await _modificationsDataProvider.GenerateInstalledModsLogAsync(cancellationToken);
        // The provider does not throw on cancellation.
        cancellationToken.ThrowIfCancellationRequested();

        await Task.Run(() =>
        {
            File.WriteAllText(Path.Combine(folder, "installedMods.txt"), installedMods);
            CopyFolder(Talritra.Logger.Path, Path.Combine(folder, "Logs"), cancellationToken);
        }, cancellationToken);
    }

    private static void CopyFolder(string source, string destination, CancellationToken cancellationToken)
    {
        foreach (var file in Directory.EnumerateFiles(source, "*", SearchOption.AllDirectories))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var target = Path.Combine(destination, Path.GetRelativePath(source, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            // The journal may be appending to today's file, so it is read with write sharing.
            using var input = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using var output = File.Create(target);
            input.CopyTo(output);
        }
    }
}
