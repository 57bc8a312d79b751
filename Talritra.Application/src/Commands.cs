using System.Windows.Input;

namespace Talritra.Application {
    /// <summary>
    /// Commands of the program itself. Each is created once and shared.
    /// </summary>
    public static class Commands {
        /// <summary>
        /// Check for a newer version of the program.
        /// </summary>
        public static ICommand Upgrade { get; } = new RoutedCommand(nameof(Upgrade), typeof(System.Windows.Window));

        /// <summary>
        /// Download the newer version found by Upgrade.
        /// </summary>
        public static ICommand DownloadUpgrade { get; } = new RoutedCommand(nameof(DownloadUpgrade), typeof(System.Windows.Window));

        /// <summary>
        /// The buttons of a box that Handler.MessageBoxHandler shows.
        /// </summary>
        public static ICommand Ok { get; } = new RoutedCommand(nameof(Ok), typeof(System.Windows.Window));
        public static ICommand Cancel { get; } = new RoutedCommand(nameof(Cancel), typeof(System.Windows.Window));
    }
}
