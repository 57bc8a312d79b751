/*
 * View model for the information panel: it shows identity, version and path values, reports the
 * video cache size with a clear command, and drives report generation. Report state lives in the
 * shared ReportStateService. Setters write through to it, and its change events are re-raised here
 * so bindings refresh. GenerateReportAsync runs the runner service with a Progress callback that
 * updates both that state and the nested CommonInfo, while CancelReport asks the runner to stop.
 * Dispose detaches this instance from the shared service.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

using Talritra.Application.Command;

using System.Threading;
using System.Threading.Tasks;
using Telmebex.Most.Common.Services.TrayService;

using Telmebex.Most.Configuration.Storage.Raw;

using Talritra.Application.Interfaces;
using Telmebex.Most.Common.Services.ReportServices;

namespace Telmebex.Most.Settings.Information
{
    public class ViewModel : INotifyPropertyChanged
    {
        private string _videoCacheSizeUnit;
        private ICommand _clearVideoCacheCommand;
        private ITrayService _trayService;

        /// <summary>
        /// True while a report is running and no progress update has come in during the last two
        /// seconds; see the delayed reset in GenerateReportAsync.
        /// </summary>
        private bool _isWaitingForProgress = false;
        public ViewModel()
        {
            // The singleton's event keeps a reference to this instance until Dispose removes the
            // handler.
            ReportStateService.Instance.PropertyChanged += OnReportStateChanged;
            // Resolved once here and reused for every run and cancel.
            _reportRunnerService = Talritra.ServiceLocator.GetService<IReportRunnerService>();
        }

        public void Dispose()
        {
            ReportStateService.Instance.PropertyChanged -= OnReportStateChanged;
            _cancellationTokenSource?.Dispose();
        }

        /// <summary>
        /// A separate notifying holder for the progress percentage and its display text, so
        /// bindings to Common members update on their own.
        /// </summary>
        public class CommonInfo : INotifyPropertyChanged
        {
            private double _percentageProgress;
            private string _progressAsString;

            public double PercentageProgress
            {
                get => _percentageProgress;
                set
                {
                    _percentageProgress = value;
                    OnPropertyChanged();
                }
            }

            public string ProgressAsString
            {
                get => _progressAsString;
                set
                {
                    _progressAsString = value;
                    OnPropertyChanged();
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private CommonInfo _common = new CommonInfo();
        /// <summary>
        /// Replacing the whole instance raises Common, so bindings re-attach to the new object.
        /// </summary>
        public CommonInfo Common
        {
            get => _common;
            set
            {
                _common = value;
                OnPropertyChanged();
            }
        }

        public Data.ViewModel Data
        {
            get;
            protected set;
        } = new Data.ViewModel();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Key
        {
            get => Talritra.Most.Data.Id.ToString().ToUpper();
        }

        public string Version
        {
            get => Talritra.Most.Version;
        }

        public string Path
        {
            get => Talritra.Most.Path;
        }

        public Engine.Model.Clients Clients
        {
            get;
            set;
        }

        public Engine.Model.Client Client
        {
            // Null when Clients is not set.
            get => Clients?.Active;
        }

        /// <summary>
        /// Enable state for ClearCacheCommand; it is refreshed only when VideoCacheSize is read.
        /// </summary>
        private bool _clearVideoCacheEnabled = true;
        
        public string VideoCacheSize
		{
			get
			{
				// Every read queries the cache size afresh and has side effects: it updates the
				// enable flag and the unit.
				var size = Storage.Cache.Videos.Size;

                var clearVideoCacheEnabled = size > 0;

                // Only a change triggers InvalidateRequerySuggested, so WPF re-asks
                // ClearCacheCommand's CanExecute. For example, a size of 0 after a purge flips the
                // flag to false and disables the command.
                if (clearVideoCacheEnabled != _clearVideoCacheEnabled)
                {
                    _clearVideoCacheEnabled = clearVideoCacheEnabled;
                    CommandManager.InvalidateRequerySuggested();
                }

                var sizeUnit = SizeUnit.GetBestSizeUnit(size);

                // Setting the unit raises its own change, so the unit label refreshes whenever the
                // size is read.
                VideoCacheSizeUnit = sizeUnit.Name;
                // G4 keeps at most four significant digits, so 1.23456 shows as 1.235; the
                // surrounding spaces pad the label.
                return $" {SizeUnit.Convert(size, SizeUnit.B, sizeUnit):G4} ";
            }
        }

        public string VideoCacheSizeUnit
        {
            get => _videoCacheSizeUnit;
            private set
            {
                _videoCacheSizeUnit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Created once on first access. After a purge it re-raises VideoCacheSize, so the size,
        /// unit and enable flag are recomputed.
        /// </summary>
        public ICommand ClearCacheCommand
        {
            get =>
                _clearVideoCacheCommand ??
                (_clearVideoCacheCommand = new RelayCommand(_ =>
                {
                    Storage.Cache.Videos.Purge();
                    InvalidateVideoCacheInfo();
                },
                _ => _clearVideoCacheEnabled));
        }

        /// <summary>
        /// Raising VideoCacheSize makes bindings re-read its getter, and the getter does the actual
        /// recompute.
        /// </summary>
        public void InvalidateVideoCacheInfo()
        {
            OnPropertyChanged(nameof(VideoCacheSize));
        }

        #region Report Generation
        /// <summary>
        /// Resolved from the locator on every access, not cached.
        /// </summary>
        private IDialogService _dialogService => Talritra.ServiceLocator.GetService<IDialogService>();
        private ICommand _cancelReportCommand;
        private ICommand _generateReportCommand;
        private ICommand _openReportsFolderCommand;
        private CancellationTokenSource _cancellationTokenSource;
        private readonly IReportRunnerService _reportRunnerService;

        /// <summary>
        /// Stored in the shared service, so all view models see the same state. The setter raises
        /// no event here; the change comes back through OnReportStateChanged.
        /// </summary>
        public bool IsReportGenerating
        {
            get => ReportStateService.Instance.IsReportGenerating;
            set => ReportStateService.Instance.IsReportGenerating = value;
        }

        public string ReportStatus
        {
            get => ReportStateService.Instance.ReportStatus;
            set => ReportStateService.Instance.ReportStatus = value;
        }

        public double ReportProgress
        {
            get => ReportStateService.Instance.ReportProgress;
            set => ReportStateService.Instance.ReportProgress = value;
        }

        /// <summary>
        /// CanExecute blocks a second run while one is in progress; the finally block re-queries it
        /// when the run ends.
        /// </summary>
        public ICommand GenerateReportCommand =>
            _generateReportCommand ??
            (_generateReportCommand = new RelayCommand(
                async (parameter) => await GenerateReportAsync(),
                _ => !IsReportGenerating));

        public ICommand CancelReportCommand =>
            _cancelReportCommand ??
            (_cancelReportCommand = new RelayCommand(
                (parameter) => CancelReport(),
                _ => IsReportGenerating));

        public ICommand OpenReportsFolderCommand =>
            _openReportsFolderCommand ??
            (_openReportsFolderCommand = new RelayCommand(
                (parameter) => OpenReportsFolder(),
                _ => true));


        public bool IsWaitingForProgress
        {
            get => _isWaitingForProgress;
            set
            {
                _isWaitingForProgress = value;
                OnPropertyChanged(nameof(IsWaitingForProgress));
            }
        }

        private async Task GenerateReportAsync()
        {
            IsReportGenerating = true;
            IsWaitingForProgress = true;
            ReportStatus = "Подготовка отчета...";
            ReportProgress = 0;
            Common.PercentageProgress = 0;
            // A new source for each run; the delayed callbacks below check its token.
            _cancellationTokenSource = new CancellationTokenSource();

            _trayService = Talritra.ServiceLocator.GetService<ITrayService>();

            // Progress<T> posts this callback to the synchronization context captured at
            // construction, so when the command runs on the UI thread these property writes happen
            // there too.
            var progress = new Progress<ReportProgressInfo>(info =>
            {
                IsWaitingForProgress = false;
                ReportProgress = info.Percentage;
                Common.PercentageProgress = info.Percentage;
                ReportStatus = info.Status;
                Common.ProgressAsString = $"{info.Percentage:F0}% - {info.Status}";

                // Two seconds after each update, the waiting flag goes back to true unless the run
                // has ended or was cancelled. FromCurrentSynchronizationContext runs inside the
                // posted callback, so the continuation also runs on that context.
                _ = Task.Delay(2000).ContinueWith(o =>
                {
                    // The property pattern also rules out a null token source.
                    if (IsReportGenerating && _cancellationTokenSource is { Token.IsCancellationRequested : false })
                    {
                        IsWaitingForProgress = true;
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            });

            try
            {
                // Cancellation goes through the runner service; the local token only stops the
                // waiting wave.
                await _reportRunnerService.RunReportGenerationAsync(progress);
            }
            catch (Exception ex)
            {
                // Error handling is marshalled to the UI thread through the dispatcher. Progress
                // and text are reset, and the tray is told the run failed and was not cancelled.
                await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    ReportStatus = "Ошибка: " + ex.Message;
                    ReportProgress = 0;
                    Common.PercentageProgress = 0;
                    Common.ProgressAsString = "";
                    Talritra.Logger.Log($"Ошибка создания отчета: {ex.Message}");
                    _trayService?.NotifyReportGenerationCompleted(isSuccess: false, cancelled: false);
                });
            }
            finally
            {
                // Runs after success, error or cancellation alike; InvalidateRequerySuggested then
                // re-enables Generate and disables Cancel.
                IsReportGenerating = false;
                IsWaitingForProgress = false;
                CommandManager.InvalidateRequerySuggested();
            }
        }

        private void CancelReport()
        {
            // Cancelling the local token stops the delayed callbacks from setting the waiting flag
            // again; the runner call does the actual stop.
            _cancellationTokenSource?.Cancel();
            _reportRunnerService.CancelReportGeneration();
        }

        private void OnReportStateChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards the same property name, so for example a ReportProgress change in the
            // service refreshes bindings to this ReportProgress.
            OnPropertyChanged(e.PropertyName);
        }

        private void OpenReportsFolder()
        {
            try
            {
                string reportsDir = ReportService.ReportsDirectory;

                Talritra.Logger.Log($"Попытка открытия папки отчетов: '{reportsDir}'");

                // When the path is empty or null, it logs, shows a dialog and stops before
                // touching the file system.
                if (string.IsNullOrEmpty(reportsDir))
                {
                    Talritra.Logger.Log("Путь к папке отчетов пуст или null.");
                    _dialogService.Show("Не удалось определить путь к папке с отчетами.", "Ошибка");
                    return;
                }

                // GetFullPath resolves a relative path against the current working directory.
                string normalizedPath = System.IO.Path.GetFullPath(reportsDir);
                Talritra.Logger.Log($"Нормализованный путь к папке отчетов: '{normalizedPath}'");

                // A missing folder is created first, so there is always a folder to open.
                if (!Directory.Exists(normalizedPath))
                {
                    Talritra.Logger.Log($"Папка отчетов не существует, создаем: {normalizedPath}");
                    Directory.CreateDirectory(normalizedPath);
                }
                else
                {
                    Talritra.Logger.Log($"Папка отчетов уже существует: {normalizedPath}");
                }

                // The quotes keep a path with spaces as a single argument.
                Process.Start("explorer.exe", $"\"{normalizedPath}\"");
                Talritra.Logger.Log($"Папка с отчетами открыта: {normalizedPath}");
            }
            catch (Exception ex)
            {
                // Any failure, whether from GetFullPath, CreateDirectory or Process.Start, is
                // logged and shown in a dialog rather than rethrown.
                Talritra.Logger.Log($"Ошибка при открытии папки с отчетами: {ex.Message}");
                _dialogService.Show($"Не удалось открыть папку с отчетами: {ex.Message}", "Ошибка");
            }
        }

        #endregion
    }
}
