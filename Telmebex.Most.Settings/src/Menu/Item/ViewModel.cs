using System.ComponentModel;

namespace Telmebex.Most.Settings.Menu.Item
{
  using Talritra;

  #region Подписи
  /// <summary>
  /// Модель представления элемента меню
  /// </summary>
  public class ViewModel : System.IDisposable, INotifyPropertyChanged
  {
    #region Реализация IDisposable
    /// <summary>
    /// Освободить используемые ресурсы
    /// </summary>
    public void Dispose()
    {
      // Обнулить
      Model = null;
    }
    #endregion

    #region Реализация INotifyPropertyChanged
    /// <summary>
    /// Свойство изменено
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion

    /// <summary>
    /// Модель данных
    /// </summary>
    private Model model;

    /// <summary>
    /// Активный
    /// </summary>
    public bool IsActive
    {
      // Получить
      get => model?.IsActive ?? false;

      // Установить
      set
      {
        // Указано
        if (model != null)
          model.IsActive = value; // Установить
      }
    }

    /// <summary>
    /// Компонент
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
          // Отписка
          Unsubscribe(model);

          // Получить
          model = value;

          // Подписка
          Subscribe(model);
        }
      }
    }

    #region Подписи
    #region Подписка
    /// <summary>
    /// Подписка на события
    /// </summary>
    /// <param name="model">Модель</param>
    private void Subscribe(Model model)
    {
      // Указано
      if (model != null)
      {
        // Подписка
        Talritra.Application.Language.CurrentChanged += OnLanguageChanged;

        // Подписка
        model.IsActiveChanged += OnIsActiveChanged;
      }
    }

    /// <summary>
    /// Отписка от событий
    /// </summary>
    /// <param name="model">Модель</param>
    private void Unsubscribe(Model model)
    {
      // Указано
      if (model != null)
      {
        // Отписка
        model.IsActiveChanged -= OnIsActiveChanged;

        // Отписка
        Talritra.Application.Language.CurrentChanged -= OnLanguageChanged;
      }
    }
    #endregion

    #region Свойства
    /// <summary>
    /// Название элемента меню
    /// </summary>
    public string Name => Resources.Message(model?.Name);
    #endregion
    #endregion

    #region Обработчик события
    /// <summary>
    /// Признак активного состояния элемента меню изменён
    /// </summary>
    private void OnIsActiveChanged(object sender, bool e)
    {
      // Для связывания
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsActive)));
    }

    /// <summary>
    /// Язык изменён
    /// </summary>
    private void OnLanguageChanged(object sender, Talritra.Application.Model.Language e)
    {
      // Изменить
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name)));
    }
    #endregion
  }
  #endregion
}
