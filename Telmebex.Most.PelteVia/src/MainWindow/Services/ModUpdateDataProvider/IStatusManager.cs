using System;
using System.Threading.Tasks;
using System.Threading;
using ApplicationStates = Telmebex.Most.Background.Application.Model.States;
using ModificationStates = Telmebex.Most.Background.Modifications.Model.States;
using PlayStatuses = Telmebex.Most.PelteVia.Client.Play.ViewModel.Statuses;

namespace Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider;

/// <summary>
/// Interface for status management operations
/// </summary>
public interface IStatusManager
{
    /// <summary>
    /// Sets the application status asynchronously
    /// </summary>
    /// <param name="state">The application state to set</param>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task representing the asynchronous operation</returns>
    Task SetApplicationStatusAsync(ApplicationStates state, CancellationToken cancellationToken);

    /// <summary>
    /// Sets the configuration status asynchronously
    /// </summary>
    /// <param name="state">The configuration state to set</param>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task representing the asynchronous operation</returns>
    Task SetConfigurationStatusAsync(Telmebex.Most.Background.Configurations.Model.States state, CancellationToken cancellationToken);

    /// <summary>
    /// Sets the modification status asynchronously
    /// </summary>
    /// <param name="state">The modification state to set</param>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task representing the asynchronous operation</returns>
    Task SetModificationStatusAsync(ModificationStates state, CancellationToken cancellationToken);

    /// <summary>
    /// Sets the play status asynchronously
    /// </summary>
    /// <param name="status">The play status to set</param>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task representing the asynchronous operation</returns>
    Task SetPlayStatusAsync(PlayStatuses status, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the current application status asynchronously
    /// </summary>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task that resolves to the current application state</returns>
    Task<ApplicationStates> GetApplicationStatusAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Gets the current configuration status asynchronously
    /// </summary>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task that resolves to the current configuration state</returns>
    Task<Telmebex.Most.Background.Configurations.Model.States> GetConfigurationStatusAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Gets the current modification status asynchronously
    /// </summary>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task that resolves to the current modification state</returns>
    Task<ModificationStates> GetModificationStatusAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Gets the current play status asynchronously
    /// </summary>
    /// <param name="cancellationToken">Token to cancel the asynchronous operation</param>
    /// <returns>Task that resolves to the current play status</returns>
    Task<PlayStatuses> GetPlayStatusAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Waits until a status reaches the target state
    /// </summary>
    /// <typeparam name="TState">Type of the state being checked</typeparam>
    /// <param name="getStateFunc">Function to get the current state</param>
    /// <param name="targetState">The state to wait for</param>
    /// <param name="cancellationToken">Token to cancel the operation</param>
    /// <param name="timeoutMs">Timeout in milliseconds to wait for the target state</param>
    /// <param name="checkIntervalMs">Interval in milliseconds between status checks</param>
    /// <returns>Task that resolves to true if the target state is reached within timeout</returns>
    Task<bool> WaitForStatusAsync<TState>(
        Func<Task<TState>> getStateFunc,
        TState targetState,
        CancellationToken cancellationToken,
        int timeoutMs = 120000, // 2 minutes
        int checkIntervalMs = 250);
}
