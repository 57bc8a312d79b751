using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Telmebex.Most.Common.Services.ZipArchiverService;

namespace Telmebex.Most.Common.Services.ReportServices;

/// <summary>
/// Collects and packs the report in a temporary folder; only a finished archive is moved to the
/// reports folder.
/// </summary>
public class ReportService : IReportService
{
    private readonly ILogCollectorService _logCollectorService;
    private readonly IZipArchiverService _zipArchiverService;

    public ReportService(ILogCollectorService logCollectorService, IZipArchiverService zipArchiverService)
    {
        _logCollectorService = logCollectorService ?? throw new ArgumentNullException(nameof(logCollectorService));
        _zipArchiverService = zipArchiverService ?? throw new ArgumentNullException(nameof(zipArchiverService));
    }

    /// <summary>
    /// The folder that the Information page opens: MostReports in the first game folder the game
    /// centre lists, else LocalApplicationData\Most\MostReports.
    /// </summary>
    public static string ReportsDirectory
    {
        get
        {
            var paths = Talritra.Storage.ProgramData.TalritraGroup.GameCenter.apps.mt.Paths;
            return paths.Length > 0
                ? Path.Combine(paths[0], "MostReports")
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Most", "MostReports");
        }
    }

    public async Task<string> GenerateReportAsync(IProgress<ReportProgressInfo> progress, CancellationToken cancellationToken)
    {
        // The name has one-second resolution. Two reports in the same second get the same name,
        // and the final move then fails because File.Move does not overwrite.
        var name = $"MostReport_{DateTime.Now:yyyy-MM-dd_HH-mm-ss}";
        // A new temporary folder whose name starts with the report name.
        var folder = Directory.CreateTempSubdirectory(name).FullName;
        try
        {
            // Logs go into their own subfolder so the archive, written beside it, is not part of
            // its own content.
            var content = Directory.CreateDirectory(Path.Combine(folder, name)).FullName;
            progress.Report(new ReportProgressInfo(10, Talritra.Resources.Message("Most.Report.Collecting")));
            await _logCollectorService.CollectAsync(content, cancellationToken);

            progress.Report(new ReportProgressInfo(60, Talritra.Resources.Message("Most.Report.Archiving")));
            // Outside the content folder, so the archive never packs itself.
            var packed = Path.Combine(folder, name + ".zip");
            await _zipArchiverService.CreateArchiveAsync(content, packed, cancellationToken);

            var archive = Path.Combine(Directory.CreateDirectory(ReportsDirectory).FullName, name + ".zip");
            // Moved only after packing finished, so the reports folder never holds a partial
            // archive.
            File.Move(packed, archive);
            progress.Report(new ReportProgressInfo(100, Talritra.Resources.Message("Most.Report.Generated")));
            Talritra.Logger.Log($"[Report][Generate]{archive}");
            return archive;
        }
        finally
        {
            // Runs on success, failure and cancellation; the moved archive lies outside this
            // folder and stays.
            Directory.Delete(folder, true);
        }
    }
}
