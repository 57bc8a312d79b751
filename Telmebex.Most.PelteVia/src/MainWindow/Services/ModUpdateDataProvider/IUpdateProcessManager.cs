using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider;

/// <summary>
/// Interface for update process operations
/// </summary>
public interface IUpdateProcessManager
{
    /// <summary>
    /// Performs an update between versions
    /// </summary>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task that resolves to true if the update succeeded</returns>
    Task<bool> PerformInterVersionUpdateAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Performs updates within the current version
    /// </summary>
    /// <param name="localConfig">Local configuration</param>
    /// <param name="intraVersionUpdates">Updates to apply within the version</param>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task that resolves to true if the update succeeded</returns>
    Task<bool> PerformIntraVersionUpdateAsync(
        Telmebex.Most.Configuration.Model.Configurations localConfig,
        List<Telmebex.Most.Configuration.Model.Raw.Transactions> intraVersionUpdates,
        CancellationToken cancellationToken);

    /// <summary>
    /// Performs the installation steps after an update
    /// </summary>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task representing the asynchronous operation</returns>
    Task PerformPostUpdateInstallationAsync(CancellationToken cancellationToken);
}
