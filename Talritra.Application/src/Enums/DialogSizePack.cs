/*
 * Names the size presets a dialog can take: three message box sizes, several named dialogs, and
 * one that fits the content.
 */
using System.Windows;

namespace Talritra.Application.Enums {
    /// <summary>
    /// 对话框ResourcesName
    /// </summary>
    public enum DialogSizePack {
        /// <summary>
        /// 内容适配自动调整
        /// </summary>
        SizeToContent,
        MessageBoxDefault,
        MessageBoxSmall,
        MessageBoxLarge,
        AuthenticationDialog,
        AuthenticationUserInfo,
        Settings,
        ExternalWebBrowser,
    }
}
