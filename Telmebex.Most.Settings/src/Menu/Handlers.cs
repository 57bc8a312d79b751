namespace Telmebex.Most.Settings.Menu
{
  /// <summary>
  /// Обработчики меню элементов
  /// </summary>
  public class Handlers : System.IDisposable
  {
    /// <summary>
    /// Обработчики элементов
    /// </summary>
    public Handler.ItemProcessor ItemProcessor;

    /// <summary>
    /// Освободить используемые ресурсы
    /// </summary>
    public void Dispose() => ItemProcessor.Dispose();
  }
}
