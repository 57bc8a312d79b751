using System.Windows.Input;

namespace Telmebex.Most.PelteVia.MainWindow.Infrastructure
{
    /// <summary>
    /// Команды окна Отчета.
    /// </summary>
    public class ReportCommands
    {
        #region Commands

        /// <summary>
        /// Создать отчет.
        /// </summary>
        public static readonly RoutedUICommand CreateReport = new RoutedUICommand("Создать отчет", "CreateReport", typeof(ReportCommands), new InputGestureCollection() { new KeyGesture(Key.R, ModifierKeys.Control | ModifierKeys.Shift) });

        #endregion Commands
    }
}
