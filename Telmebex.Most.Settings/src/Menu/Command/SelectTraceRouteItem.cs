using System.Windows.Input;
using Telmebex.Most.Background;
using Talritra;

namespace Telmebex.Most.Settings.Menu.Command
{
  #region Подписи
  /// <summary>
  /// Выбор элемента "траектория следования"
  /// </summary>
  public class SelectTraceRouteItem : System.Windows.Input.ICommand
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
      Logger.Log($"[Settings.Menu:TraceRoute]");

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
        Context.View.Model.TraceRoute.IsActive = true;

        // Выбор
        Context.View.Holder.Context = TraceRoute.Context.View;

        // Данные
        var model = TraceRoute.Context.View.Model;

        // Указано
        if (model != null && model.State != Background.TraceRoute.Model.States.Scan
          && model.State != Background.TraceRoute.Model.States.Process)
        {
          // Задание
          model.State = Background.TraceRoute.Model.States.Scan;
        }
      }
    }
  }
  #endregion
}
