using System.Windows;

namespace Talritra.Control
{
    /// <summary>
    /// A host that shows one page at a time.
    /// </summary>
    public interface IView
    {
        UIElement Context { get; set; }
    }
}
