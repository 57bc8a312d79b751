/*
 * Holds one shared command instance for each modification action: install, uninstall, select,
 * deselect, copy to clipboard and continue. Bindings can reach these instances through static
 * properties.
 */
using System.Windows.Input;
using _Command_Modifications = Telmebex.Most.PelteVia.Modifications.Command;

namespace Telmebex.Most.PelteVia.Modifications
{
    public static class Commands
    {
        public static ICommand InstallModifications { get; } = new _Command_Modifications.Install();
        public static ICommand UninstallModifications { get; } = new _Command_Modifications.Uninstall();
        public static ICommand SelectModifications { get; } = new _Command_Modifications.Select();
        public static ICommand DeselectModifications { get; } = new _Command_Modifications.Deselect();
        public static ICommand CopyModificationsToClipboard { get; } = new _Command_Modifications.CopyToClipboard();
        public static ICommand ContinueModifications { get; } = new _Command_Modifications.Continue();
    }
}
