/*
 * Runs the application-update flow as a state machine over the status model of the attached view.
 * The Upgrade and DownloadUpgrade commands only write State, and each StateChanged event from the
 * view calls Process, which logs the state and acts on it. Depending on the state, Process starts
 * storage repair, check or download with the view shown in the main window, launches the upgrade
 * installer, marks download progress as prolonged and reports errors, or hands over to the
 * configurations flow. Model, DownloadProgress and State all read through View, so a view must be
 * attached before they are used.
 */
using System.Windows.Input;
using Talritra.GameCenter;
using Telmebex.Most.Common;
using static Talritra.Application.Commands;
using States = Telmebex.Most.Background.Application.Model.States;

namespace Telmebex.Most.PelteVia.Application.Handler
{
    public class StateProcessor : Talritra.Application.Handler.WindowHandler
    {
        /// <summary>
        /// The attached view, changed only through the View setter so that the StateChanged
        /// subscription always matches it.
        /// </summary>
        private View view;

        /// <summary>
        /// Both commands act only by writing State; the work itself happens in Process.
        /// </summary>
        public StateProcessor() =>
            Bindings = [
                new CommandBinding(Upgrade, OnUpgrade),
                new CommandBinding(DownloadUpgrade, OnDownloadUpgrade)
            ];

        public override void Dispose()
        {
            // Setting the view to null removes the StateChanged subscription before the base
            // handler is disposed.
            View = null;

            base.Dispose();
        }

        /// <summary>
        /// Throws if no view is attached, and so do DownloadProgress and State.
        /// </summary>
        public Status.Model Model => View.Status.Model;
        public Background.Model DownloadProgress => View.Status.DownloadProgress;

        public View View
        {
            get => view;
            set
            {
                // Reassigning the same view does nothing. A new view gets the handler moved to it,
                // then is processed once at once so its current state is acted on. A null view only
                // detaches the handler.
                if (view != value)
                {
                    // Unsubscribe gets the old view and Subscribe the new one, so the order around
                    // the assignment matters.
                    Unsubscribe(view);
                    view = value;
                    Subscribe(view);
                    if (view != null) Process();
                }
            }
        }

        private void Subscribe(View view)
        {
            if (view != null)
            {
                view.StateChanged += OnStateChanged;
            }
        }

        private void Unsubscribe(View view)
        {
            if (view != null)
            {
                view.StateChanged -= OnStateChanged;
            }
        }

        /// <summary>
        /// Every step of the flow moves forward by writing this property, which passes straight
        /// through to the model.
        /// </summary>
        public States State
        {
            get => Model.State;
            set => Model.State = value;
        }

        /// <summary>
        /// Upgrade starts at CheckingSection and skips Чтение_конфигурации and CheckingRoot.
        /// </summary>
        private void OnUpgrade(object sender, ExecutedRoutedEventArgs e) =>
            State = States.CheckingSection;

        /// <summary>
        /// Also the retry command on the failure view shown after DownloadUpdateError, so a retry
        /// restarts at the download step.
        /// </summary>
        private void OnDownloadUpgrade(object sender, ExecutedRoutedEventArgs e) =>
            State = States.Получение_наборов_отличий;

        private void OnStateChanged(object sender, States e) =>
            Process();

        /// <summary>
        /// Acts on the current state only, and states with no case here are ignored. CheckingRoot
        /// is not acted on itself but is rewritten to CheckingSection.
        /// </summary>
        private void Process()
        {
            Talritra.Logger.Log($"=== [{GetType()}] current state : {State} ===");

            switch (State)
            {
                case States.Чтение_конфигурации:
                    Repair();
                    break;
                case States.CheckingRoot:
                    State = States.CheckingSection;
                    break;
                case States.CheckingSection:
                    Check();
                    break;
                case States.Получение_наборов_отличий:
                    Download();
                    break;
                case States.Обновление:
                    Setup();
                    break;
                case States.UpdatingDone:
                    Done();
                    break;
                case States.Unavailable:
                    Unavailable();
                    break;
                // An automatic update restarts the core: the configurations are brought up to the
                // server and read again (they become done, and the core then counts as updated).
                case States.appStartDone:
                    Context.View.Configurations.State = Background.Configurations.Model.States.configUpdated;
                    break;
                // Reports "App.Download", then replaces the main window content with a failure
                // view whose button runs DownloadUpgrade.
                case States.DownloadUpdateError:
                    {
                        Talritra.CAT.Commands.SendError.Execute("App.Download");
                        DownloadProgress.IsProlonged = true;
                        Failed(DownloadUpgrade);
                        break;
                    }
                // Reported as "App.Check", but unlike the download error no retry view is shown.
                case States.ApplicationError:
                    {
                        Talritra.CAT.Commands.SendError.Execute("App.Check");
                        DownloadProgress.IsProlonged = true;
                        break;
                    }
                case States.AuthenticationError:
                    {
                        // The error is sent only when Login reports errors, while the progress is
                        // prolonged in every case.
                        if (Login.ErrorsOccurred)
                        {
                            Talritra.CAT.Commands.SendError.Execute("LGC.API.Login");
                        }
                        DownloadProgress.IsProlonged = true;
                        break;
                    }
                // These two states are not reported; they only prolong the progress.
                case States.UpdatingError:
                case States.ValidationError:
                    {
                        DownloadProgress.IsProlonged = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// The empty menu state is what Done checks later to tell that this path was taken. The
        /// retry button runs Upgrade, which restarts at CheckingSection.
        /// </summary>
        private void Unavailable()
        {
            Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Empty;
            DownloadProgress.IsProlonged = true;
            Failed(Upgrade);
        }

        /// <summary>
        /// The main window shows the failure with a button that sends the command again.
        /// </summary>
        private static void Failed(ICommand command) =>
            Context.View.MainWindow.Context = new Connection.Failed.View { Command = command };

        private void Repair()
        {
            // Repair, Check and Download show this view in the main window before the storage work
            // starts.
            Context.View.MainWindow.Context = View;
            Background.Application.Storage.Repair(Model, Context.View.Clients.Model);
        }

        private void Check()
        {
            Context.View.MainWindow.Context = View;
            Background.Application.Storage.Check(Model);
        }

        private void Download()
        {
            Context.View.MainWindow.Context = View;
            Background.Application.Storage.Download(Model, DownloadProgress);
        }

        private void Setup()
        {
            // With a null or empty path nothing is launched and the state stays Обновление.
            // Otherwise the installer runs without the shell, with the /SILENT argument, through
            // RunAndClose.
            if (!string.IsNullOrEmpty(_currentApp.Upgrade.Path))
            {
                var info = new System.Diagnostics.ProcessStartInfo
                {
                    UseShellExecute = false,
                    FileName        = _currentApp.Upgrade.Path,
                    Arguments       = "/SILENT"
                };

                _currentApp.RunAndClose(info);
            }
        }

        /// <summary>
        /// After Unavailable (the menu is empty) the menu comes back and the start runs again: the
        /// cache is brought up to the server and the clients read it anew.
        /// </summary>
        private void Done()
        {
            var menu = Context.View.MainWindow.Menu.ViewModel;
            if (menu.State == Menu.ViewModel.States.Empty)
            {
                menu.State = Menu.ViewModel.States.Normal;
                Context.View.Configurations.Handler.View = Context.View.Configurations;
            }
            else
            {
                // If the menu is not Empty, Unavailable did not come first, and the configurations
                // are set to Предупреждение.
                Context.View.Configurations.State = Background.Configurations.Model.States.Предупреждение;
            }
        }
    }
}
