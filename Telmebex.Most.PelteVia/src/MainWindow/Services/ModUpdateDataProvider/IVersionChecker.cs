using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telmebex.Most.Common;

namespace Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider;

/// <summary>
/// Interface for version checking operations
/// </summary>
public interface IVersionChecker
{
    /// <summary>
    /// Finds all local version directories
    /// </summary>
    /// <returns>List of valid version strings</returns>
    System.Collections.Generic.List<string> FindAllLocalVersions();

    /// <summary>
    /// Gets all available remote versions from the server
    /// </summary>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task that resolves to a list of available version strings</returns>
    Task<System.Collections.Generic.List<string>> FindAllRemoteVersionsAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Gets the maximum valid version from the provided list
    /// </summary>
    /// <param name="versions">List of versions to evaluate</param>
    /// <returns>The highest valid version string</returns>
    string GetMaxValidVersion(System.Collections.Generic.List<string> versions);

    /// <summary>
    /// Compares two version strings
    /// </summary>
    /// <param name="version1">First version to compare</param>
    /// <param name="version2">Second version to compare</param>
    /// <returns>Comparison result</returns>
    int CompareVersions(string version1, string version2);

    /// <summary>
    /// Gets the installed client version asynchronously
    /// </summary>
    /// <returns>Task that resolves to the installed client version string</returns>
    Task<string> GetInstalledClientVersionAsync();
}
