using System.Collections.ObjectModel;
using System.ComponentModel;
using ItemModel = Telmebex.Most.Settings.Menu.Item.Model;
using ItemViewModel = Telmebex.Most.Settings.Menu.Item.ViewModel;

namespace Telmebex.Most.Settings.Menu
{
  #region Подписи
  /// <summary>
  /// Модель представления меню настроек
  /// </summary>
  public class ViewModel : ObservableCollection<ItemViewModel>
  {
    /// <summary>
    /// Модель данных
    /// </summary>
    private Model model;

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
          // Отписка
          Unsubscribe(model);

          // Получить
          model = value;

          // Подписка
          Subscribe(model);
        }
      }
    }

    /// <summary>
    /// Имя активного элемента
    /// </summary>
    public string ActiveName => model?.Active?.Name;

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
        // Заполнить элементы
        foreach (ItemModel item in model)
          Add(Item.Factory.ViewModel(item));

        // Подписка
        model.ActiveChanged += OnActiveChanged;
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
        model.ActiveChanged -= OnActiveChanged;

        // Освободить элементы
        foreach (var item in this)
          item.Dispose();

        // Очистить
        ClearItems();
      }
    }
    #endregion

    #region Обработчик события
    /// <summary>
    /// Активный элемент изменён
    /// </summary>
    private void OnActiveChanged(object sender, ItemModel e)
    {
      // Для связывания
      OnPropertyChanged(new PropertyChangedEventArgs(nameof(ActiveName)));
    }
    #endregion
  }
  #endregion
}
