/*
 * Runs one update check, reading window state on the UI dispatcher and leaving the work to the
 * injected services. It stops early while modifications are frozen, when the server reports no
 * valid version, or when a same-version check finds no pending transactions. A running game must
 * be closed through the KillClient prompt before anything changes, and a refusal ends with a tray
 * warning. After a successful update with loaded modifications, it sets the Installing status and
 * runs the post-update install. It shows a tray notice only when the status ends changed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telmebex.Most.Common.Services.AutoupdateServise;
using Telmebex.Most.Common.Services.TrayService;
using ConfigurationStates = Telmebex.Most.Background.Configurations.Model.States;
using ModificationStates = Telmebex.Most.Background.Modifications.Model.States;
using RawTransactions = Telmebex.Most.Configuration.Model.Raw.Transactions;

namespace Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider;

/// <summary>
/// One automatic update run. A newer version on the server than in the cache is a new game
/// version (inter-version update); otherwise the server's transactions that the cache lacks are
/// applied (intra-version update). A running game is closed first, if the user agrees. Then the
/// modifications are installed again.
/// </summary>
public class ModUpdateDataProvider : IModUpdateDataProvider
{
    private readonly ITrayService _trayService;
    private readonly IModUpdateDataProviderLogger _logger;
    private readonly Func<Clients.Handler.KillClient> _killClient;
    private readonly IStatusManager _statusManager;
    private readonly IVersionChecker _versionChecker;
    private readonly IUpdateProcessManager _updateProcessManager;
    private readonly IClientChecker _clientChecker;

    public ModUpdateDataProvider(ITrayService trayService, IModUpdateDataProviderLogger logger, Func<Clients.Handler.KillClient> killClient, IStatusManager statusManager, IVersionChecker versionChecker, IUpdateProcessManager updateProcessManager, IClientChecker clientChecker)
    {
        _trayService = trayService;
        _logger = logger;
        _killClient = killClient;
        _statusManager = statusManager;
        _versionChecker = versionChecker;
        _updateProcessManager = updateProcessManager;
        _clientChecker = clientChecker;
    }

    public async Task CheckForUpdatesAsync(CancellationToken cancellationToken)
    {
        // An install under way is not interrupted by an update.
        if (await OnView(() => AppContext.GetView()?.Modifications?.IsFrozen == true))
        {
            return;
        }
        // Both sides reduce to their largest valid version; a null remote means the server gave
        // none, so nothing is done.
        var local = _versionChecker.GetMaxValidVersion(_versionChecker.FindAllLocalVersions());
        var remote = _versionChecker.GetMaxValidVersion(await _versionChecker.FindAllRemoteVersionsAsync(cancellationToken));
        _logger.Log($"[ModUpdate][Versions]{local} {remote}");
        if (remote == null)
        {
            return;
        }

        // No local version counts as new; CompareVersions above zero means the remote is later, so
        // only an equal or older remote reaches the transaction check.
        var isNewVersion = local == null || _versionChecker.CompareVersions(remote, local) > 0;
        // Filled only on the intra-version path, which is their only reader.
        Configuration.Model.Configurations configurations = null;
        List<RawTransactions> transactions = null;
        if (!isNewVersion)
        {
            configurations = await OnView(() => AppContext.GetView()?.Configurations?.Model);
            // One WebClient, disposed when the lambda ends, loads the server's configurations and
            // then the transactions for them, off the UI thread.
            transactions = await Task.Run(() =>
            {
                using var client = new WebClient();
                return Web.Transactions.Load(client, Web.Configurations.Load(client));
            }, cancellationToken);
            // A count of zero ends the run before the user is asked to close the game.
            if (Engine.Factory.Model.Update.Transactions.Generate(configurations, transactions, cancellationToken).UpdatesCount == 0)
            {
                _logger.Log("[ModUpdate][None]");
                return;
            }
        }

        // Because of short-circuit evaluation, KillClientAsync is awaited only when the game runs.
        if (await _clientChecker.IsClientRunningAsync(cancellationToken) && !await KillClientAsync())
        {
            await Notify("Talritra.Tray.Notification.MustKillClient", ToolTipIcon.Warning);
            return;
        }

        // The finally block below runs even when an update step throws, so a done configuration
        // state is reset after a failed update too.
        try
        {
            var updated = isNewVersion
                ? await _updateProcessManager.PerformInterVersionUpdateAsync(cancellationToken)
                : await _updateProcessManager.PerformIntraVersionUpdateAsync(configurations, transactions, cancellationToken);
            _logger.Log($"[ModUpdate][Updated]{isNewVersion} {updated}");
            // When updated is false, or there is no modifications model, the reinstall is skipped.
            if (updated && await OnView(() => AppContext.GetView()?.Modifications?.Model != null))
            {
                await _statusManager.SetModificationStatusAsync(ModificationStates.Installing, cancellationToken);
                await _updateProcessManager.PerformPostUpdateInstallationAsync(cancellationToken);
                // Only an install that succeeded ends changed.
                if (await _statusManager.GetModificationStatusAsync(cancellationToken) == ModificationStates.changed)
                {
                    await Notify("Talritra.Tray.Notification.UpdatesAreInstalled", ToolTipIcon.Info);
                }
            }
        }
        finally
        {
            // The update leaves the configurations done; the menu needs them loaded.
            if (await _statusManager.GetConfigurationStatusAsync(cancellationToken) == ConfigurationStates.done)
            {
                await _statusManager.SetConfigurationStatusAsync(ConfigurationStates.LoadingConfigurationsSuccessfully, cancellationToken);
            }
        }
    }

    /// <summary>
    /// Asks on the UI thread; true once the game is closed.
    /// </summary>
    private Task<bool> KillClientAsync() => OnView(() =>
    {
        // The result is read as soon as Show returns, so it counts only a callback made by then.
        var closed = false;
        _killClient().Show(AppContext.GetView()?.Clients?.Active, (sender, e) => closed = true);
        return closed;
    });

    /// <summary>
    /// The true result only fits OnView's generic signature; callers discard it.
    /// </summary>
    private Task<bool> Notify(string key, ToolTipIcon icon) => OnView(() =>
    {
        _trayService.ShowNotification(Talritra.Resources.Message("Talritra.Tray.Text"), Talritra.Resources.Message(key), icon);
        return true;
    });

    /// <summary>
    /// InvokeAsync runs the function on the WPF dispatcher thread, where the views are read, and
    /// the await yields its result.
    /// </summary>
    private static async Task<T> OnView<T>(Func<T> action) => await System.Windows.Application.Current.Dispatcher.InvokeAsync(action);
}
