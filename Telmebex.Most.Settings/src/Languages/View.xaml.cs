using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Telmebex.Most.Settings.Languages
{
  using Talritra.Application.Model;
  using Talritra.Application.Factory;
  using Talritra.Application.ViewModel;

  #region Подписи
  /// <summary>
  /// Представление языков
  /// </summary>
  public partial class View : UserControl
  {
    /// <summary>
    /// Создание представления
    /// </summary>
    public View() => InitializeComponent();

    #region Данные
    /// <summary>
    /// Модель данных
    /// </summary>
    private IEnumerable<Language> model;

    /// <summary>
    /// Представление
    /// </summary>
    private Languages viewModel;

    /// <summary>
    /// Загрузка модели
    /// </summary>
    public IEnumerable<Language> Model
    {
      // Получить
      get => model;

      // Сохранить
      set
      {
        // Связанное свойство различается
        if (model != value)
        {
          // Получить
          model = value;

          // Получить
          ViewModel = Talritra.Application.Factory.ViewModel.Languages.Generate(value);
        }
      }
    }

    /// <summary>
    /// Модель представления
    /// </summary>
    public Languages ViewModel
    {
      // Получить
      get => viewModel;

      // Сохранить
      protected set
      {
        // Получить
        viewModel = value;

        // Получить
        DataContext = Talritra.Application.Factory.ViewModel.Languages.Build(value);
      }
    }
    #endregion

    #region Обработчик события
    /// <summary>
    /// Загрузка окна
    /// </summary>
    private void UserControl_Loaded(object sender, RoutedEventArgs e) => Talritra.Application.Language.DisplayNameChanged += OnLanguageDisplayNameChanged;

    /// <summary>
    /// Выгрузка окна
    /// </summary>
    private void UserControl_Unloaded(object sender, RoutedEventArgs e) => Talritra.Application.Language.DisplayNameChanged -= OnLanguageDisplayNameChanged;

    /// <summary>
    /// Имя языка изменено
    /// </summary>
    private void OnLanguageDisplayNameChanged(object sender, string e)
    {
      // Принудительно закрыть список выбора
      ItemsPopup.IsOpen = false;

      // Элемент выбран
      ViewModel?.OnSelectedChanged();

      // Связать
      DataContext = Talritra.Application.Factory.ViewModel.Languages.Build(viewModel);
    }
    #endregion

    #region Обработчик события
    /// <summary>
    /// Проверить состояние
    /// </summary>
    private void CheckExpanded()
    {
      // Данные расходятся
      if (ViewModel.IsExpanded == ItemsPopup.IsOpen)
        // Отменить
        ItemsPopup.IsOpen = !ItemsPopup.IsOpen;

      // Состояние
      ViewModel.IsExpanded = ItemsPopup.IsOpen;
    }

    /// <summary>
    /// Нажата кнопка
    /// </summary>
    private void Button_Click(object sender, RoutedEventArgs e) => CheckExpanded();

    /// <summary>
    /// Список закрыт
    /// </summary>
    private void ItemsPopup_Closed(object sender, System.EventArgs e) => ViewModel.IsExpanded = false;
    #endregion
  }
  #endregion
}
