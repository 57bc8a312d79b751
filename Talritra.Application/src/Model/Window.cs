namespace Talritra.Application.Model {
    /// <summary>
    /// The saved state of the main window, kept in the program's saved model.
    /// </summary>
    public class Window {
    }
}
