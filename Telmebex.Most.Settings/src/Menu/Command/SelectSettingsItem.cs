using System.Windows.Input;
using Talritra;

namespace Telmebex.Most.Settings.Menu.Command
{
  #region Подписи
  /// <summary>
  /// Выбор элемента "Настройки"
  /// </summary>
  public class SelectSettingsItem : System.Windows.Input.ICommand
  {
    /// <summary>
    /// Реализация ICommand
    /// </summary>
    public event System.EventHandler CanExecuteChanged;

    /// <summary>
    /// Идёт запрос
    /// </summary>
    private bool querying;

    /// <summary>
    /// Реализация ICommand
    /// </summary>
    public bool CanExecute(object parameter)
    {
      // Проверить
      Logger.Log($"[Settings.Menu:Settings]");

      // Получить (повторный запрос из обработчика событие не вызывает)
      if (!querying)
      {
        querying = true;
        CanExecuteChanged?.Invoke(this, System.EventArgs.Empty);
        querying = false;
      }

      // Доступно
      return true;
    }

    /// <summary>
    /// Реализация ICommand
    /// </summary>
    public void Execute(object parameter)
    {
      // Действительное состояние
      if (CanExecute(parameter))
      {
        // Изменить состояние
        Context.View.Model.Settings.IsActive = true;

        // Выбор
        Context.View.Holder.Context = Telmebex.Most.Settings.Settings.Context.View;
      }
    }
  }
  #endregion
}
