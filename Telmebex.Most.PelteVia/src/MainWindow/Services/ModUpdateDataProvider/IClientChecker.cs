using System.Threading;
using System.Threading.Tasks;
using Telmebex.Most.Common;

namespace Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider;

/// <summary>
/// Interface for client process checking operations
/// </summary>
public interface IClientChecker
{
    /// <summary>
    /// Checks if any client is currently running
    /// </summary>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task that resolves to true if the client is running, false otherwise</returns>
    Task<bool> IsClientRunningAsync(CancellationToken cancellationToken);
}
