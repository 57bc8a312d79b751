/*
 * Reads and writes four state values on the current view: the application state, the
 * configurations state, the modifications install view state and the play view model status. Each
 * setter and getter marshals onto the WPF UI dispatcher, so those view objects are only touched
 * from that thread. Setters queue at Background priority and quietly skip the write when any
 * object on the path is null. Getters fall back to the enum default in the same case.
 * WaitForStatusAsync polls any such getter until a target value appears or a timeout passes, and
 * UpdateProcessManager pairs each state write with such a wait.
 */
using Talritra.CAT;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Telmebex.Most.Common.Services.AutoupdateServise;
using ApplicationModel = Telmebex.Most.Background.Application.Model;
using ConfigurationsModel = Telmebex.Most.Background.Configurations.Model;
using ModificationsModel = Telmebex.Most.Background.Modifications.Model;
using PlayViewModel = Telmebex.Most.PelteVia.Client.Play.ViewModel;

namespace Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider
{
    public class StatusManager : IStatusManager
    {
        /// <summary>
        /// Receives one message for each successful write and one for each polling round in
        /// WaitForStatusAsync.
        /// </summary>
        private readonly IModUpdateDataProviderLogger _logger;

        public StatusManager(IModUpdateDataProviderLogger logger)
        {
            // A null logger fails here at construction rather than at the first logged write.
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task SetApplicationStatusAsync(ApplicationModel.States state, CancellationToken cancellationToken)
        {
            // Awaiting the DispatcherOperation returns only after the delegate has run on the UI
            // thread, so a getter called afterwards sees the new value. Background priority lets
            // pending input and render work run first.
            await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                var currentView = AppContext.GetView();
                // If no view is loaded or it has no Application object, the state is dropped with
                // no log and no exception, and a later wait for a reaction may then time out.
                if (currentView?.Application != null)
                {
                    currentView.Application.State = state;
                    _logger.Log($"Состояние приложения установлено в {state}");
                }
            }, DispatcherPriority.Background);
        }

        public async Task SetConfigurationStatusAsync(ConfigurationsModel.States state, CancellationToken cancellationToken)
        {
            await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                var currentView = AppContext.GetView();
                if (currentView?.Configurations != null)
                {
                    currentView.Configurations.State = state;
                    _logger.Log($"Состояние конфигураций МОСТа установлено в {state}");
                }
            }, DispatcherPriority.Background);
        }

        public async Task SetModificationStatusAsync(ModificationsModel.States state, CancellationToken cancellationToken)
        {
            await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                var currentView = AppContext.GetView();
                // Every link of the four-step path to the install view must exist; a null anywhere
                // skips the write.
                if (currentView?.Modifications?.Handler?.Install?.View != null)
                {
                    currentView.Modifications.Handler.Install.View.State = state;
                    _logger.Log($"Состояние модификаций установлено в {state}");
                }
            }, DispatcherPriority.Background);
        }

        public async Task SetPlayStatusAsync(PlayViewModel.Statuses status, CancellationToken cancellationToken)
        {
            await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                // The play view model is reached through Modifications.Status, not through the
                // Handler.Install branch that the modification setter uses.
                var playView = AppContext.GetView()?.Modifications?.Status?.Play;
                if (playView != null && playView.ViewModel != null)
                {
                    playView.ViewModel.Status = status;
                    _logger.Log($"Состояние Play ViewModel установлено в {status}");
                }
            }, DispatcherPriority.Background);
        }


        public async Task<ApplicationModel.States> GetApplicationStatusAsync(CancellationToken cancellationToken)
        {
            // Getters pass no priority, so they run at the InvokeAsync default of Normal, which is
            // ahead of the Background priority the setters use.
            return await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                // A missing view or application yields default(ApplicationModel.States), which the caller cannot
                // tell apart from a real state with that value.
                return AppContext.GetView()?.Application?.State ?? default;
            });
        }

        public async Task<Telmebex.Most.Background.Configurations.Model.States> GetConfigurationStatusAsync(CancellationToken cancellationToken)
        {
            return await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                return AppContext.GetView()?.Configurations?.State ?? default;
            });
        }

        public async Task<Telmebex.Most.Background.Modifications.Model.States> GetModificationStatusAsync(CancellationToken cancellationToken)
        {
            return await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                return AppContext.GetView()?.Modifications?.Handler?.Install?.View?.State ?? default;
            });
        }

        public async Task<PlayViewModel.Statuses> GetPlayStatusAsync(CancellationToken cancellationToken)
        {
            return await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                // Reads the same path the play setter writes, so a wait on it observes that
                // setter's value.
                return AppContext.GetView()?.Modifications?.Status?.Play?.ViewModel?.Status ?? default;
            });
        }

        /// <summary>
        /// Returns true as soon as getStateFunc yields targetState and false once timeoutMs has
        /// elapsed. Cancellation surfaces as an OperationCanceledException, either at the start of
        /// a round or during the delay.
        /// </summary>
        public async Task<bool> WaitForStatusAsync<TState>(Func<Task<TState>> getStateFunc, TState targetState, CancellationToken cancellationToken, int timeoutMs = 3000, int checkIntervalMs = 250)
        {
            TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMs);
            // UtcNow keeps local clock shifts, such as daylight saving changes, from stretching or
            // cutting the wait.
            DateTime startTime = DateTime.UtcNow;

            // The timeout is checked only at the top of each round, so the total can exceed
            // timeoutMs by one delay plus one read. With the defaults of 3000 and 250 ms and an
            // instant getter there are about 12 reads; with timeoutMs of 0 or less the loop never
            // runs.
            while (DateTime.UtcNow - startTime < timeout)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var currentState = await getStateFunc();
                // The default comparer compares enums by value and also handles null for reference
                // types.
                if (EqualityComparer<TState>.Default.Equals(currentState, targetState))
                {
                    _logger.Log($"Ожидаемый статус достигнут: {targetState}");
                    return true;
                }

                _logger.Log($"Текущий статус: {currentState}, ожидаем: {targetState}. Ожидание...");
                // The delay takes the same token, so a cancellation during the pause ends the wait
                // at once instead of after checkIntervalMs.
                await Task.Delay(checkIntervalMs, cancellationToken);
            }

            // After the timeout the state is read one more time for the log only, so a match
            // appearing at that moment is still reported as false.
            _logger.Log($"Таймаут ожидания статуса {targetState} ({timeoutMs}мс). Текущий статус: {await getStateFunc()}");
            return false;
        }
    }
}
