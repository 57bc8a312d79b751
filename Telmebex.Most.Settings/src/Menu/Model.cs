using System.Collections;
using System.Collections.Generic;
using ItemModel = Telmebex.Most.Settings.Menu.Item.Model;

namespace Telmebex.Most.Settings.Menu
{
  #region Подписи
  /// <summary>
  /// Модель меню настроек
  /// </summary>
  public class Model : IEnumerable
  {
    /// <summary>
    /// Имена
    /// </summary>
    public static class Names
    {
      /// <summary>
      /// Обновления
      /// </summary>
      public const string Updates = "Settings.Menu.Item.Updates";

      /// <summary>
      /// Настройки
      /// </summary>
      public const string Settings = "Settings.Menu.Item.Settings";

      /// <summary>
      /// Информация
      /// </summary>
      public const string Information = "Settings.Menu.Item.Information";

      /// <summary>
      /// Траектория следования
      /// </summary>
      public const string TraceRoute = "Settings.Menu.Item.TraceRoute";
    }

    /// <summary>
    /// Элементы
    /// </summary>
    private List<ItemModel> Items = new();

    /// <summary>
    /// Активный элемент
    /// </summary>
    private ItemModel active;

    #region Подписи
    /// <summary>
    /// Активный элемент изменён
    /// </summary>
    public event System.EventHandler<ItemModel> ActiveChanged;

    /// <summary>
    /// Добавить элемент
    /// </summary>
    /// <param name="item">Данные элемента</param>
    public void Add(ItemModel item)
    {
      // Добавить
      if (item != null)
      {
        // Получить
        Items.Add(item);

        // Подписка
        item.IsActiveChanged += OnItemIsActiveChanged;

        // Активный ещё не установлен
        if (Active == null && item.IsActive)
          Active = item; // Активный
      }
    }

    /// <summary>
    ///  Получить перечесление
    /// </summary>
    public IEnumerator GetEnumerator() => Items.GetEnumerator();
    #endregion

    #region Свойства
    /// <summary>
    /// Получить
    /// </summary>
    public ItemModel this[string name]
    {
      // Linear search in the order items were added, so with duplicate names the first one added
      // wins. Comparison is the ordinal, case-sensitive string ==, so the name must exactly match
      // a constant from Names. A null name matches an item whose Name is null. When nothing
      // matches the result is null, and so are the Settings, Information, Updates and TraceRoute
      // properties for items never added.
      get
      {
        // Найти
        foreach (ItemModel i in this)
          // Подходящее имя
          if (i.Name == name)
            return i;

        // Ничего не известно
        return null;
      }
    }

    /// <summary>
    /// Активный
    /// </summary>
    public ItemModel Active
    {
      // Получить
      get => active;

      // Установить
      set
      {
        // Связанное свойство отличается
        if (active != value)
        {
          // Получить
          active = value;

          // Оповестить
          ActiveChanged?.Invoke(this, value);
        }
      }
    }

    /// <summary>
    /// Настройки
    /// </summary>
    public ItemModel Settings => this[Names.Settings];

    /// <summary>
    /// Информация о сборке
    /// </summary>
    public ItemModel Information => this[Names.Information];

    /// <summary>
    /// Обновления
    /// </summary>
    public ItemModel Updates => this[Names.Updates];

    /// <summary>
    /// Траектория следования
    /// </summary>
    public ItemModel TraceRoute => this[Names.TraceRoute];
    #endregion

    #region Обработчик события
    /// <summary>
    /// Элемент изменён
    /// </summary>
    private void OnItemIsActiveChanged(object sender, bool e)
    {
      // Установлен
      if (e)
      {
        // Отследить
        foreach (var i in Items)
          // Другой элемент
          if (i != sender) 
            i.IsActive = false; // Неактивный

        // Получить
        Active = sender as ItemModel;
      }
      else
      {
        // Поиск активного элемента
        ItemModel active = null;

        // Отследить
        foreach (var i in Items)
        {
          // Активное состояние
          if (i.IsActive)
          {
            // Запомнить
            active = i;
          }
        }

        // Установить
        Active = active;
      }
    }
    #endregion
  }
  #endregion
}
