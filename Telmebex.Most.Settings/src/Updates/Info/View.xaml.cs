using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telmebex.Most.Settings.Updates.Info
{
  using Talritra;
  using Talritra.Application;

  #region Подписи
  /// <summary>
  /// Интерфейсное представление
  /// </summary>
  public partial class View : UserControl
  {
    #region Данные
    /// <summary>
    /// Текущее приложение
    /// </summary>
    private CurrentApplication _currentApp => ServiceLocator.GetService<CurrentApplication>();
    #endregion

    /// <summary>
    /// Создание элемента
    /// </summary>
    public View() => InitializeComponent();

    /// <summary>
    /// Обработка предварительного нажатия клавиши в браузере
    /// </summary>
    /// <param name="sender">Отправитель</param>
    /// <param name="e">Событие</param>
    private void wBrowser_PreviewKeyDown(object sender, KeyEventArgs e) => e.Handled = true;

    /// <summary>
    /// Перетащить окно
    /// </summary>
    /// <param name="sender">Отправитель</param>
    /// <param name="e">Событие</param>
    private void OnDrag(object sender, MouseButtonEventArgs e) => _currentApp.MainWindow.Window.DragMove();
  }
  #endregion
}
