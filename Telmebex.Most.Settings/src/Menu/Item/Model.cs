namespace Telmebex.Most.Settings.Menu.Item
{
  #region Подписи
  /// <summary>
  /// Модель элемента
  /// </summary>
  public class Model
  {
    /// <summary>
    /// Признак активного состояния
    /// </summary>
    private bool isActive = false;

    #region Подписи
    /// <summary>
    /// Признак активации изменён
    /// </summary>
    public event System.EventHandler<bool> IsActiveChanged;
    #endregion

    #region Данные
    /// <summary>
    /// Имя элемента
    /// </summary>
    public string Name;

    /// <summary>
    /// Признак активного состояния
    /// </summary>
    public bool IsActive
    {
      // Получить
      get => isActive;

      // Установить
      set
      {
        // Связанное свойство отличается
        if (isActive != value)
        {
          // Получить
          isActive = value;

          // Оповестить
          IsActiveChanged?.Invoke(this, value);
        }
      }
    }
    #endregion
  }
  #endregion
}
