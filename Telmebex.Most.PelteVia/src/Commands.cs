/*
 * Exposes one shared instance of each menu selection command as a static property, created once
 * when the class is first used, so every binding references the same objects.
 */
using System.Windows.Input;

using Telmebex.Most.PelteVia.Menu.Command;

namespace Telmebex.Most.PelteVia {
    public static class Commands {
        public static ICommand SelectItem { get; } = new SelectItem();
        public static ICommand SelectClientsItem { get; } = new SelectClientsItem();
        public static ICommand SelectModificationsItem { get; } = new SelectModificationsItem();
        public static ICommand SelectSettingsItem { get; } = new SelectSettingsItem();
        public static ICommand SelectDiagnosisItem { get; } = new SelectDiagnosisItem();
    }
}
