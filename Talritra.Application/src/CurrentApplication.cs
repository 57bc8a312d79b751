using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Input;

namespace Talritra.Application {
    /// <summary>
    /// The running program: its main window and its downloaded upgrade. The start registers one
    /// instance with the ServiceLocator.
    /// </summary>
    public class CurrentApplication {
        public MainWindowHolder MainWindow { get; } = new();

        public UpgradeInfo Upgrade { get; } = new();

        /// <summary>
        /// Starts the process and shuts the program down.
        /// </summary>
        public void RunAndClose(ProcessStartInfo info) {
            Logger.Log($"[Application][RunAndClose]{info.FileName} {info.Arguments}");
            System.Diagnostics.Process.Start(info);
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// The main window and the command bindings that handlers attach to it. Bindings attached
        /// before the window is set move onto it when it is set, and onto any window set later.
        /// </summary>
        public class MainWindowHolder {
            private readonly List<CommandBinding> bindings = [];
            private System.Windows.Window window;

            public System.Windows.Window Window {
                get => window;
                set {
                    foreach (var binding in bindings) {
                        window?.CommandBindings.Remove(binding);
                        value?.CommandBindings.Add(binding);
                    }
                    window = value;
                }
            }

            public void Attach(IEnumerable<CommandBinding> items) {
                foreach (var binding in items ?? []) {
                    bindings.Add(binding);
                    window?.CommandBindings.Add(binding);
                }
            }

            public void Detach(IEnumerable<CommandBinding> items) {
                foreach (var binding in items ?? []) {
                    bindings.Remove(binding);
                    window?.CommandBindings.Remove(binding);
                }
            }
        }

        public class UpgradeInfo {
            /// <summary>
            /// The downloaded installer of the newer version; null or empty while there is none.
            /// </summary>
            public string Path { get; set; }
        }
    }
}
