using System.Windows.Input;
using ItemModel = Telmebex.Most.Settings.Menu.Item.Model;

namespace Telmebex.Most.Settings.Menu.Handler
{
  #region Подписи
  /// <summary>
  /// Процессор элементов меню
  /// </summary>
  public class ItemProcessor : Talritra.Application.Handler.WindowHandler
  {
    /// <summary>
    /// Создание процессора
    /// </summary>
    public ItemProcessor()
    {
      // Загрузка связывания
      Bindings = new()
      {
        // Выбор элемента
        new(Commands.SelectItem, OnItemMenuSelected),

        // Скопировать в буфер обмена
        new(Commands.CopyTraceRouteToClipboard, OnCopyTraceRouteToClipboard),
      };
    }

    /// <summary>
    /// Обработчик события выбора элемента меню
    /// </summary>
    private void OnItemMenuSelected(object sender, ExecutedRoutedEventArgs e)
    {
      // Для модели
      if (e.Parameter is ItemModel item)
        // Отследить
        switch (item.Name)
        {
          // Обновления {команда}
          case Model.Names.Updates: Commands.SelectUpdatesItem.Execute(null); break;

          // Настройки {команда}
          case Model.Names.Settings: Commands.SelectSettingsItem.Execute(null); break;

          // Информация о сборке {команда}
          case Model.Names.Information: Commands.SelectInformationItem.Execute(null); break;

          // Траектория следования {команда}
          case Model.Names.TraceRoute: Commands.SelectTraceRouteItem.Execute(null); break;
        }
    }

    /// <summary>
    /// Скопировать траекторию следования в буфер обмена
    /// </summary>
    /// <param name="sender">Отправитель</param>
    /// <param name="e">Событие</param>
    private void OnCopyTraceRouteToClipboard(object sender, ExecutedRoutedEventArgs e)
    {
      // Для модели
      if (e.Parameter is Telmebex.Most.Settings.TraceRoute.ViewModel viewModel && viewModel.TraceRoute != null)
      {
        // Скопировать в буфер обмена
        System.Windows.Clipboard.SetText(Talritra.Control.Factory.FlowDocument.Generate(viewModel.TraceRoute));
      }
    }
  }
  #endregion
}
