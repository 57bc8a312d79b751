using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Talritra.Application.Handler {
    /// <summary>
    /// Base of the handlers of the main window's commands. Its Bindings sit on the main window of
    /// the CurrentApplication from the time they are set (or the window is) until Dispose.
    /// </summary>
    public class WindowHandler : IDisposable {
        private List<CommandBinding> bindings;

        protected CurrentApplication _currentApp => ServiceLocator.GetService<CurrentApplication>();

        /// <summary>
        /// Subclasses set it in their constructors; setting it takes the former list off the window.
        /// </summary>
        public List<CommandBinding> Bindings {
            get => bindings;
            set {
                _currentApp.MainWindow.Detach(bindings);
                bindings = value;
                _currentApp.MainWindow.Attach(bindings);
            }
        }

        public virtual void Dispose() {
            Bindings = null;
        }
    }
}
