using Talritra.Application.Interfaces;

namespace Talritra.Application {
    /// <summary>
    /// IDialogService through the system message box.
    /// </summary>
    public class DialogService : IDialogService {
        public void Show(string message, string title) {
            System.Windows.MessageBox.Show(message, title);
        }
    }
}
