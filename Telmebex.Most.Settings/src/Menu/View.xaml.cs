using System.Windows.Controls;

namespace Telmebex.Most.Settings.Menu
{
  #region Подписи
  /// <summary>
  /// Представление меню настроек
  /// </summary>
  public partial class View : UserControl
  {
    #region Данные
    /// <summary>
    /// Модель данных
    /// </summary>
    private Model model;

    /// <summary>
    /// Модель представления
    /// </summary>
    private ViewModel viewModel;

    /// <summary>
    /// Обработчики меню
    /// </summary>
    public Handlers Handler;
    #endregion

    /// <summary>
    /// Создание представления
    /// </summary>
    public View() => InitializeComponent();

    #region Свойства
    /// <summary>
    /// Модель данных
    /// </summary>
    public Model Model
    {
      // Получить
      get => model;

      // Сохранить
      set
      {
        // Связанное свойство отличается
        if (model != value)
        {
          // Получить
          model = value;

          // Оповестить
          ModelChanged?.Invoke(this, value);

          // Модель представления
          ViewModel = Factory.ViewModel(value);
        }
      }
    }

    /// <summary>
    /// Модель данных изменена
    /// </summary>
    public event System.EventHandler<Model> ModelChanged;

    /// <summary>
    /// Модель представления
    /// </summary>
    public ViewModel ViewModel
    {
      // Получить
      get => viewModel;

      // Сохранить
      protected set => DataContext = viewModel = value;
    }

    /// <summary>
    /// Держатель выбранного содержимого
    /// </summary>
    public Talritra.Control.IView Holder { get; set; }
    #endregion
  }
  #endregion
}
