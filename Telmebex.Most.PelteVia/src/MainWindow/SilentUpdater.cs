/*
 * Runs an update check on a background worker and hands installation to the UI thread. OnWork
 * loads local configurations, fetches remote configurations and transactions through one
 * WebClient, and builds update transactions. If there are any and the client is not running, it
 * downloads them, blocking on a TaskCompletionSource. The _isUpdatesDownloaded flag links that
 * download to OnCompleted. OnCompleted then marks the application view as updating and asks the
 * user, through KillClient, before setting the install state and raising OnUpdatesInstalled. A
 * static reference to the latest instance lets a new check cancel the previous one.
 */
using Talritra;
using Talritra.Application.Background;
using Talritra.Control;
using Talritra.Resources;
using Telmebex.Most.Background;
using Telmebex.Most.Configuration.Model;
using Telmebex.Most.Configuration.Model.Raw;
using Telmebex.Most.PelteVia.Application;
using Telmebex.Most.PelteVia.Clients;
using Telmebex.Most.PelteVia.Clients.Handler;
using Telmebex.Most.PelteVia.Modifications;
using Telmebex.Most.PelteVia.Modifications.Model.Buttons;
using Telmebex.Most.PelteVia.Modifications.Notification;
using Telmebex.Most.PelteVia.Notification.Settings;
using Telmebex.Most.Engine.Factory.Model.Update;
using Telmebex.Most.Engine.Model;
using Telmebex.Most.Settings;
using Telmebex.Most.Web;
using Telmebex.Most.Web.Extensions.Services;
using Telmebex.Most.CAT;
using Telmebex.Most.PelteVia.MainWindow.Services.TrayMenu;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.ComponentModel;
using System.Net;
using Telmebex.Most.CAT.Requirements;
using Configurations = Telmebex.Most.Configuration.Model.Configurations;
using Transactions = Telmebex.Most.Configuration.Model.Raw.Transactions;

namespace Telmebex.Most.PelteVia.MainWindow {
    public class SilentUpdater : Worker {
        /// <summary>
        /// Called once per installation attempt to get the dialog that checks the client, so a
        /// different KillClient can be passed in; by default a new KillClient is created each time.
        /// </summary>
        private readonly Func<KillClient> _killClientFactory;
        private readonly Action<Exception> _errorCallback;
        /// <summary>
        /// Points at the instance that most recently called RunUpdateCheck; OnCompleted clears it
        /// only while it still points at this instance.
        /// </summary>
        private static SilentUpdater _currentInstance;
        /// <summary>
        /// Reset at the start of every OnWork and set only after the updater finishes; OnCompleted
        /// starts installation only when it is true.
        /// </summary>
        private bool _isUpdatesDownloaded;
        /// <summary>
        /// Controls whether a "no updates found" notification is shown; it is cleared only on the
        /// path where no transactions are generated.
        /// </summary>
        private bool _isManualCheck;
        private readonly ITrayService _trayService;
        protected Model Status;

        public Modifications.View View { get; set; }
        public event EventHandler<bool> OnUpdatesInstalled;
        public static SilentUpdater CurrentInstance => _currentInstance;

        public SilentUpdater(
            Action<string> statusCallback,
            Action<Exception> errorCallback,
            ITrayService trayService,
            Func<KillClient> killClientFactory = null) : base("SilentUpdater") {
            _errorCallback = errorCallback;
            _isUpdatesDownloaded = false;
            _isManualCheck=false;
            _killClientFactory = killClientFactory ?? (() => new KillClient());
            // Every notification goes through this service, so construction fails immediately
            // without it rather than later on a background thread.
            _trayService = trayService ?? throw new ArgumentNullException(nameof(trayService));
        }
        /// <summary>
        ///     Возвращает 'View' из модификаций в 'AppContext'
        /// </summary>
        private Modifications.View GetModificationsView() {
            return AppContext.GetView()?.Modifications;
        }
        /// <summary>
        ///     Запуск проверки обновлений
        /// </summary>
        public void RunUpdateCheck(bool isManualCheck = false) {
            // Cancels the previously registered instance before this one takes the static slot, so
            // only the latest check keeps running.
            _currentInstance?.Cancel();
            _currentInstance = this;
            // Passing false never clears an earlier manual request, so the flag persists until a
            // run finds nothing to update.
            if (isManualCheck)
            {
                _isManualCheck = isManualCheck;
            }
            Run();
        }

        /// <summary>
        ///     Проверка запущен ли клиент
        /// </summary>
        private bool IsClientRunning(Client client) {
            if (client == null)
                return false;

            System.Diagnostics.Process process;
            // The result is whatever Process.IsRunning reports for the client's executables; the
            // matched process is discarded.
            return Process.IsRunning(client.Executables, out process);
        }
        /// <summary>
        ///     Обертка для показа уведомлений в фоновом потоке.
        ///     Использует 'System.Windows.Application.Current.Dispatcher.Invoke'
        ///     для обращения к 'UI потоку', чтобы показать уведомление
        /// </summary>
        private void ShowTrayNotification(string title, string message, System.Windows.Forms.ToolTipIcon icon, bool rewrite = true) {
            try {
                // Invoke blocks the worker until the UI thread has shown the notification; any
                // failure is only logged, so a notification problem cannot abort the update run.
                System.Windows.Application.Current.Dispatcher.Invoke(() => {
                    _trayService.ShowNotification(title, message, icon, rewrite);
                });
            }
            catch (Exception ex) {
                Logger.Log($"Ошибка при показе уведомления: {ex.Message}");
            }
        }

        /// <summary>
        ///     Основной метод для запуска процесса проверки обновлений
        /// </summary>
        protected override void OnWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            // Clearing the flag here keeps a download from an earlier run on this instance from
            // triggering a second installation.
            _isUpdatesDownloaded = false;
            try {
                var localConfigurations = LoadLocalConfigurations();
                // A null result is turned into an exception so it takes the same path as other
                // failures: logged, reported through the error callback, and Result set to false.
                if (localConfigurations == null)
                    throw new Exception("Не удалось загрузить локальные конфигурации");

                var remoteTransactions = CheckForUpdates();
                // Null means the server returned no configurations; that is treated as a
                // successful run with nothing to do.
                if (remoteTransactions == null) {
                    Logger.Log("Нет доступных обновлений");
                    e.Result = true;
                    return;
                }

                DownloadAndInstallUpdates(localConfigurations, remoteTransactions);
                e.Result = true;
            }
            catch (Exception ex) {
                // This also catches CancelledByUser raised by the loaders, so a cancellation is
                // reported through the error callback like any other error.
                Logger.Log(ex);
                _errorCallback?.Invoke(ex);
                e.Result = false;
            }
        }
        /// <summary>
        ///     Метод выполняется после завершения 'OnWork'
        /// </summary>
        protected override void OnCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            // The static reference is cleared before installation is queued, so a new check can
            // start while the install dialog is still open. A newer instance keeps its reference.
            if (_currentInstance == this)
                _currentInstance = null;

            // These branches only log; whether installation starts depends solely on the download
            // flag checked below.
            if (e.Error != null) {
                Logger.Log("Ошибка при обновлении");
                _errorCallback?.Invoke(e.Error);
            }
            else if (IsCancelled) {
                Logger.Log("Обновление отменено");
            }
            else if (e.Result is bool boolResult && !boolResult) {
                Logger.Log("Не удалось выполнить обновление");
            }

            var modificationsView = GetModificationsView();
            if (_isUpdatesDownloaded && modificationsView != null) {
                System.Windows.Application.Current.Dispatcher.Invoke(() => {
                    try {
                        Application.View appView = null;
                        if (System.Windows.Application.Current.MainWindow is View view) {
                            appView = view.ApplicationView;
                        }
                        appView.State = Background.Application.Model.States.Updating;
                    }
                    catch (Exception ex) {
                        Logger.Log($"Ошибка при обновлении State: {ex.Message}");
                    }
                });

                // Invoke returns once the lambda reaches its first incomplete await and the
                // returned task is not awaited, so errors must be caught inside and OnCompleted
                // finishes while the kill-client dialog may still be open.
                System.Windows.Application.Current.Dispatcher.Invoke(async () => {
                    try {
                        await ProcessUpdatesInstallationAsync();
                    }
                    catch (Exception ex) {
                        Logger.Log($"Ошибка при обработке установки: {ex}");
                    }
                });
            }
        }

        /// <summary>
        ///     Запускает установку обновлений
        /// </summary>
        private async Task ProcessUpdatesInstallationAsync() {
            var modificationsView = GetModificationsView();
            // The whole chain down to the client must exist; otherwise installation is skipped
            // with only a log entry.
            if (modificationsView?.Handler?.Install?.View?.Client == null) {
                Logger.Log("modificationsView не инициализирован...");
                return;
            }

            var install = modificationsView.Handler.Install;
            if (install?.View?.Client != null) {
                var killClient = _killClientFactory();
                // Installation proceeds only when ShowAsync returns true; false is logged as a
                // user cancellation.
                if (await killClient.ShowAsync(install.View.Client)) {
                    install.View.State = Background.Modifications.Model.States.Installing;
                    Logger.Log("Начало установки обновлений...");

                    // Yielding and then waiting 500 ms returns control to the dispatcher, so the
                    // Installing state can be processed before subscribers are notified.
                    await Task.Yield();
                    await Task.Delay(500);

                    // ApplicationIdle priority makes subscribers run only after the dispatcher has
                    // finished higher-priority work such as rendering and input.
                    await System.Windows.Application.Current.Dispatcher.InvokeAsync(() => {
                        OnUpdatesInstalled?.Invoke(this, true);
                    }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);

                    ShowTrayNotification("Внимание", Resources.Message("Talritra.Tray.Notification.UpdatesAreInstalled"), System.Windows.Forms.ToolTipIcon.Info, false);
                    Logger.Log("Установка обновлений успешно завершена!");
                }
                else {
                    Logger.Log("Установка отменена пользователем");
                }
            }
        }

        /// <summary>
        ///     Загружает локальные конфигурации
        /// </summary>
        private Configurations LoadLocalConfigurations() {
            Logger.Log("Загрузка локальных конфигураций...");
            // The loader fills a fresh model; its Completed event is bridged to a task so this
            // worker thread can wait synchronously.
            var loader = new Background.Configurations.ObservableLoader();
            var model = new Background.Configurations.Model();

            var completionSource = new TaskCompletionSource<Configurations>();

            // Регистрируем обработчик окончания
            loader.Completed += (s, e) => {
                // Try* setters let whichever comes first, completion or token cancellation, decide
                // the outcome; later calls are ignored.
                if (e.Error != null)
                    completionSource.TrySetException(e.Error);
                else if (e.Cancelled)
                    completionSource.TrySetCanceled();
                else
                    completionSource.TrySetResult(loader.Data);
            };

            // The handler is attached before Run so that a fast completion is not missed.
            loader.Run(model);

            try {
                // Disposing the registration unregisters it after the wait. A cancelled token
                // cancels the task, GetResult throws OperationCanceledException, and that becomes
                // CancelledByUser; loader errors are rethrown as their original exception.
                using (Cancellation.Token.Register(() => completionSource.TrySetCanceled())) {
                    var config = completionSource.Task.GetAwaiter().GetResult();
                    Logger.Log("Загрузка локальных конфигураций завершена");
                    return config;
                }
            }
            catch (OperationCanceledException) {
                throw new CancelledByUser();
            }
        }
        
        /// <summary>
        ///     Проверяет обновления на сервере
        /// </summary>
        private List<Transactions> CheckForUpdates() {
            Logger.Log("Проверка обновлений на сервере...");
            
            try {
                // The same client serves both requests and is disposed after the transactions are
                // loaded or a request fails.
                using (WebClient webClient = new WebClient()) {
                    Telmebex.Most.Configuration.Model.Raw.Configurations remoteConfigurations = Telmebex.Most.Web.Configurations.Load(webClient);
                    // Null or an empty list makes the caller treat the run as having no updates.
                    if (remoteConfigurations == null || remoteConfigurations.Count == 0) {
                        return null;
                    }

                    return Telmebex.Most.Web.Transactions.Load(webClient, remoteConfigurations);
                }
            }
            catch (System.Net.WebException ex) {
                throw new Exception("Ошибка подключения к серверу обновлений", ex);
            }
            catch (Exception ex) {
                throw new Exception("Ошибка при проверке обновлений", ex);
            }
        }
        
        /// <summary>
        ///     Метод загружает обновления используя 'ObservableUpdater', который 
        ///     после завершения возвращает 'true' если обновления успешно загруженны
        /// </summary>
        private void DownloadAndInstallUpdates(Configurations localConfigurations, List<Transactions> remoteTransactions) {
            Logger.Log("Подготовка к загрузке обновлений...");
            // Builds the concrete update transactions from the local configurations and remote
            // transactions; an empty list means there is nothing to download.
            var transactions = Telmebex.Most.Engine.Factory.Model.Update.Transactions.Generate(localConfigurations, remoteTransactions, Cancellation.Token);
            if (transactions.Transactions.Count == 0) {
                // The finally clears the manual flag even if showing the notification throws, so
                // the next automatic check stays silent.
                try {
                if (_isManualCheck) {
                    ShowTrayNotification("Внимание", Resources.Message("Talritra.Tray.Notification.ThereIsNoUpdatesFound"), System.Windows.Forms.ToolTipIcon.Info, false);
                }
                }
                finally { _isManualCheck=false; }                
                Logger.Log("Обновления не требуются");
                return;
            }

            var install = GetModificationsView().Handler.Install;
            // While the game runs, nothing is downloaded and the download flag stays false, so
            // OnCompleted does not start installation.
            if (IsClientRunning(install.View.Client)) {

                // Returning here leaves _isUpdatesDownloaded false, so the user only gets the
                // warning and no installation is queued.
                ShowTrayNotification("Внимание", Resources.Message("Talritra.Tray.Notification.MustKillClient"), System.Windows.Forms.ToolTipIcon.Warning, false);
                return;
            }

            var updater = new Background.Configurations.ObservableUpdater();
            var completionSource = new TaskCompletionSource<bool>();

            // Same bridge as in LoadLocalConfigurations; the updater's data is not used, and only
            // success, error or cancellation matters.
            updater.Completed += (s, e) => {
                if (e.Error != null)
                    completionSource.TrySetException(e.Error);
                else if (e.Cancelled)
                    completionSource.TrySetCanceled();
                else
                    completionSource.TrySetResult(true);
            };

            // The updater works from the loaded local configurations and writes into a new,
            // separate model.
            updater.Run(localConfigurations, new Background.Configurations.Model());

            try {
                using (Cancellation.Token.Register(() => completionSource.TrySetCanceled())) {
                    Task.Run(async () => {
                        while (!completionSource.Task.IsCompleted) {
                            await Task.Delay(500);
                        }
                    });

                    // Blocks the worker until the updater finishes; its errors propagate to
                    // OnWork's catch, and cancellation is handled below.
                    completionSource.Task.GetAwaiter().GetResult();
                    Logger.Log("Обновления загружены");
                    // This is the only place the flag becomes true, which is what lets OnCompleted
                    // start installation.
                    _isUpdatesDownloaded = true;
                }
            }
            catch (OperationCanceledException) {
                Logger.Log("Загрузка обновлений отменена");
                throw new CancelledByUser();
            }
        }
    }
}
