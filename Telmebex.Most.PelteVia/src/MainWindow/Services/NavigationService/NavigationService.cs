/*
 * Maps a section name to one or more menu-selection commands and runs them on the WPF application
 * dispatcher at ApplicationIdle priority, so the switch waits until the dispatcher has no
 * higher-priority work queued. Exceptions thrown inside the dispatched delegate are logged there
 * and never reach the caller. The outer handler catches failures of the dispatch call itself. An
 * unrecognised section is only logged and changes nothing.
 */
using Telmebex.Most.Common.Services.NavigationService;

namespace Telmebex.Most.PelteVia.MainWindow.Services.NavigationService;

public class NavigationService : INavigationService
{
    public async System.Threading.Tasks.Task NavigateToAsync(string section, object parameter = null)
    {
        try
        {
            // Выполняем навигацию в контексте PelteVia
            await System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    switch (section)
                    {
                        case "Modifications":
                            // A null parameter is replaced with "Manual", so this command always
                            // receives a non-null argument.
                            Commands.SelectModificationsItem.Execute(parameter ?? "Manual");
                            Talritra.Logger.Log("[NavigationService] Переход на вкладку 'Модификации'");
                            break;

                        case "Information":
                            // The settings section is selected first, and its Information item is
                            // selected inside it afterwards.
                            Commands.SelectSettingsItem.Execute(null);
                            Telmebex.Most.Settings.Commands.SelectInformationItem.Execute(null);
                            Talritra.Logger.Log("[NavigationService] Переход на вкладку 'Информация'");
                            break;

                        case "Settings":
                            Commands.SelectSettingsItem.Execute(null);
                            Talritra.Logger.Log("[NavigationService] Переход на вкладку 'Настройки'");
                            break;

                        default:
                            Talritra.Logger.Log($"[NavigationService] Неизвестный раздел для навигации: {section}");
                            break;
                    }
                }
                catch (System.Exception ex)
                {
                    Talritra.Logger.Log($"[NavigationService] Ошибка навигации к разделу {section}: {ex.Message}");
                }
            }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }
        catch (System.Exception ex)
        {
            Talritra.Logger.Log($"[NavigationService] Критическая ошибка при навигации: {ex.Message}");
        }
    }
}
