/*
 * Exposes the message box button that was clicked, as a read-only MessageBoxResult.
 */
using System.Windows;

namespace Telmebex.Most.PelteVia.MessageBox
{
    public interface IMessageBoxViewModel
    {
        public MessageBoxResult ClickedButton { get; }
    }
}
