/*
 * Drives two update flows and a post-install wait by writing states through IStatusManager and
 * then polling for the state the rest of the application sets in reaction, with each wait allowed
 * up to 120000 ms. Both update flows refuse to start while IClientChecker reports the game client
 * as running. The inter-version flow steps through application, configurations and modifications
 * in order, and rebuilds the client list on the UI thread between the configuration and
 * modification steps. The intra-version flow first applies generated transactions through an
 * ObservableUpdater, bridging its Completed event into an awaitable task, and then runs the
 * application and modification steps.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Telmebex.Most.Background;
using Telmebex.Most.Background.Configurations;
using Telmebex.Most.Common.Services.AutoupdateServise;
using Telmebex.Most.Configuration.Model.Raw;
using ApplicationModel = Telmebex.Most.Background.Application.Model;
using ConfigurationsModel = Telmebex.Most.Background.Configurations.Model;
using ModificationsModel = Telmebex.Most.Background.Modifications.Model;

namespace Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider
{
    public class UpdateProcessManager : IUpdateProcessManager
    {
        private readonly IStatusManager _statusManager;
        private readonly IClientChecker _clientChecker;
        private readonly IModUpdateDataProviderLogger _logger;

        /// <summary>
        /// All three dependencies are required; a null one fails at construction rather than midway
        /// through an update.
        /// </summary>
        public UpdateProcessManager(IStatusManager statusManager, IModUpdateDataProviderLogger logger, IClientChecker clientChecker)
        {
            _statusManager = statusManager ?? throw new ArgumentNullException(nameof(statusManager));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _clientChecker = clientChecker ?? throw new ArgumentNullException(nameof(clientChecker));
        }

        /// <summary>
        /// Выполняет межверсионное обновление (Leap update).
        /// </summary>
        public async Task<bool> PerformInterVersionUpdateAsync(CancellationToken cancellationToken)
        {
            // A running client stops the flow before any state is written, so nothing has to be
            // rolled back; this false is the same value a timeout returns.
            var isClientRunning = await _clientChecker.IsClientRunningAsync(cancellationToken);
            if (isClientRunning)
            {
                _logger.Log("Клиент запущен, невозможно выполнить межверсионное обновление.");
                return false;
            }

            _logger.Log("Начинаем межверсионное обновление...");
            // Writing appStartDone is the trigger, after which the configurations state must reach
            // done within 120000 ms (two minutes), polled every 250 ms by default.
            await _statusManager.SetApplicationStatusAsync(ApplicationModel.States.appStartDone, cancellationToken);
            bool success = await _statusManager.WaitForStatusAsync(
                () => _statusManager.GetConfigurationStatusAsync(cancellationToken),
                ConfigurationsModel.States.done,
                cancellationToken,
                120000);
            if (!success)
            {
                _logger.LogError("Таймаут ожидания статуса Done для appStartDone.");
                return false;
            }

            // The second step waits for the same done value. It relies on the configurations state
            // leaving done once configUpdated is written; otherwise the first read already matches
            // and the wait ends at once.
            await _statusManager.SetConfigurationStatusAsync(ConfigurationsModel.States.configUpdated, cancellationToken);
            success = await _statusManager.WaitForStatusAsync(
                () => _statusManager.GetConfigurationStatusAsync(cancellationToken),
                ConfigurationsModel.States.done,
                cancellationToken,
                120000);
            if (!success)
            {
                _logger.LogError("Таймаут ожидания статуса Done для configUpdated.");
                return false;
            }

            // Clients.Model is changed on the UI thread. The active entry is removed and every
            // path from Talritra.Telmebex.Paths is re-added. Only a path equal to the old active
            // path, ignoring case, gets true as the third argument.
            await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                var app = AppContext.GetView();
                if (app?.Clients != null)
                {
                    var active = Context.View.Clients.Active;
                    // The active path is saved before the entry is removed, because it is needed
                    // afterwards to choose which re-added client gets true.
                    var path = active.Path;
                    Context.View.Clients.Model.Remove(active);
                    Talritra.Telmebex.Reset();
                    foreach (var p in Talritra.Telmebex.Paths)
                    {
                        Telmebex.Most.Engine.Factory.Model.Client.Add(Context.View.Clients.Model, p, p.Equals(path, StringComparison.InvariantCultureIgnoreCase));
                    }
                    _logger.Log("Клиенты повторно обнаружены и Clients.Model обновлён.");
                }
            }, DispatcherPriority.Background);

            // Writing clean starts the last step, and the flow succeeds only if the modifications
            // state then reads done.
            await _statusManager.SetModificationStatusAsync(ModificationsModel.States.clean, cancellationToken);
            success = await _statusManager.WaitForStatusAsync(
                () => _statusManager.GetModificationStatusAsync(cancellationToken),
                ModificationsModel.States.done,
                cancellationToken,
                120000);
            if (!success)
            {
                _logger.LogError("Таймаут ожидания статуса Ready для модификаций.");
                return false;
            }

            _logger.Log("Межверсионное обновление завершено успешно.");
            return true;
        }

        /// <summary>
        /// Выполняет внутриверсионное обновление.
        /// </summary>
        public async Task<bool> PerformIntraVersionUpdateAsync(Telmebex.Most.Configuration.Model.Configurations localConfig, List<Transactions> intraVersionUpdates, CancellationToken cancellationToken)
        {
            _logger.Log("Начинаем внутриверсионное обновление...");

            // Проверяем, запущен ли клиент игры
            var isClientRunning = await _clientChecker.IsClientRunningAsync(cancellationToken);
            if (isClientRunning)
            {
                _logger.Log("Клиент запущен, невозможно выполнить внутриверсионное обновление.");
                return false;
            }

            // Generate builds the transaction set from localConfig and intraVersionUpdates. An
            // UpdatesCount of 0 ends the flow with false, the same result as a running client, so
            // callers cannot tell "nothing to do" from "not allowed".
            var transactions = Telmebex.Most.Engine.Factory.Model.Update.Transactions.Generate(localConfig, intraVersionUpdates, cancellationToken);
            if (transactions.UpdatesCount == 0)
            {
                _logger.Log("Внутриверсионные обновления не требуются.");
                return false;
            }

            _logger.Log($"Найдено {transactions.UpdatesCount} транзакций для внутриверсионных обновлений.");

            var background = new Telmebex.Most.Background.Model();
            var worker = new ObservableUpdater();
            // completionSource turns the worker's Completed event into a task. An error faults it,
            // a cancelled run or a cancelled token cancels it, and otherwise it completes with
            // true. The TrySet calls let whichever of the token callback and the event fires first
            // win.
            var completionSource = new TaskCompletionSource<bool>();
            // The registration is disposed when the method returns, so the cancellation callback
            // cannot outlive this call.
            using var registration = cancellationToken.Register(() => completionSource.TrySetCanceled(cancellationToken));

            // The handler is attached before Run, so a completion raised during Run is not missed.
            worker.Completed += (s, e) =>
            {
                if (e.Error != null)
                    completionSource.TrySetException(e.Error);
                else if (e.Cancelled)
                    completionSource.TrySetCanceled();
                else
                    completionSource.TrySetResult(true);
            };

            worker.Run(localConfig, new ConfigurationsModel(), background);
            // A faulted or cancelled task rethrows here, so errors leave this method as exceptions
            // rather than as false. ConfigureAwait(false) lets the rest run off the UI thread; the
            // StatusManager calls that follow marshal onto the dispatcher themselves.
            bool result = await completionSource.Task.ConfigureAwait(false);

            if (result)
            {
                // After the transactions are applied, appStartDone is written and the application
                // state must reach coreUpdated, not the configurations done state the
                // inter-version flow waits for.
                await _statusManager.SetApplicationStatusAsync(ApplicationModel.States.appStartDone, cancellationToken);
                bool success = await _statusManager.WaitForStatusAsync(
                    () => _statusManager.GetApplicationStatusAsync(cancellationToken),
                    ApplicationModel.States.coreUpdated,
                    cancellationToken,
                    120000);

                if (!success)
                {
                    _logger.LogError("Таймаут ожидания статуса Done для приложения");
                    return false;
                }

                // The final step matches the inter-version flow: write clean, then wait for done.
                await _statusManager.SetModificationStatusAsync(ModificationsModel.States.clean, cancellationToken);
                success = await _statusManager.WaitForStatusAsync(
                   () => _statusManager.GetModificationStatusAsync(cancellationToken),
                   ModificationsModel.States.done,
                   cancellationToken,
                   120000);

                if (!success)
                {
                    _logger.LogError("Таймаут ожидания статуса Ready для модификаций");
                    return false;
                }
            }
            else
            {
                _logger.Log("Установка внутриверсионных обновлений завершилась неудачно.");
            }

            _logger.Log("Внутриверсионное обновление завершено.");
            return true;
        }

        /// <summary>
        /// Выполняет пост-установку обновлений модификаций.
        /// </summary>
        public async Task PerformPostUpdateInstallationAsync(CancellationToken cancellationToken)
        {
            // Only observes: polls the modifications state every 500 ms for up to 120000 ms (about
            // 240 reads), waiting for changed. It logs which outcome occurred and returns nothing,
            // so the result shows only in the log; a cancellation throws out of the wait.
            _logger.Log("Выполняется пост-установка обновлений (ожидание Changed).");
            var success = await _statusManager.WaitForStatusAsync(
                () => _statusManager.GetModificationStatusAsync(cancellationToken),
                ModificationsModel.States.changed,
                cancellationToken,
                120000,
                500);

            if (success)
            {
                _logger.Log("Обнаружен статус Changed после установки, возможно, требуется дополнительная обработка.");
            }
            else
            {
                _logger.Log("Статус Changed не обнаружен после установки.");
            }
        }
    }
}
