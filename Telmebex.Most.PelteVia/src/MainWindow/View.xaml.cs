using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.MainWindow
{
    /// <summary>
    /// The main window: languages, menu, and the page chosen through Context.
    /// </summary>
    public partial class View
    {
        public View(Engine.Services.ISettingsService settingsService, Modifications.Handler.StateProcessor stateInstall, Common.Services.TrayService.ITrayService trayService, Application.View applicationView)
        {
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(Infrastructure.ReportCommands.CreateReport, OnCreateReport));
        }

        /// <summary>
        /// Ctrl+Shift+R opens the Information page through the navigation and starts its report as
        /// the page's own button does.
        /// </summary>
        private async void OnCreateReport(object sender, ExecutedRoutedEventArgs e)
        {
            await Talritra.ServiceLocator.GetService<Common.Services.NavigationService.INavigationService>().NavigateToAsync("Information");
            var report = ((Most.Settings.Information.ViewModel)Most.Settings.Information.Context.View.ViewModel).GenerateReportCommand;
            if (report.CanExecute(null))
            {
                report.Execute(null);
            }
        }

        public Talritra.Application.Model.Window Model { get; set; }

        /// <summary>
        /// The shown page; null leaves the area empty.
        /// </summary>
        public UIElement Context
        {
            get => ViewHolder.Children.Count > 0 ? ViewHolder.Children[0] : null;
            set
            {
                ViewHolder.Children.Clear();
                if (value != null)
                {
                    ViewHolder.Children.Add(value);
                }
                // Commands re-check CanExecute for the new page.
                CommandManager.InvalidateRequerySuggested();
            }
        }
    }
}
