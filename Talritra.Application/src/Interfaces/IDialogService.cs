namespace Talritra.Application.Interfaces {
    /// <summary>
    /// Tells the user something and waits until it is read.
    /// </summary>
    public interface IDialogService {
        void Show(string message, string title);
    }
}
