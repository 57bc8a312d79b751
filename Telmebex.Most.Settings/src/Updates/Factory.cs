namespace Telmebex.Most.Settings.Updates
{
  #region Подписи
  /// <summary>
  /// Контекст представления обновлений
  /// </summary>
  public static class Context
  {
    /// <summary>
    /// Представление
    /// </summary>
    public static Info.View View { get; set; }
  }

  /// <summary>
  /// Фабрика представления обновлений
  /// </summary>
  public static class Factory
  {
    /// <summary>
    /// Страница изменений на сервере содержимого
    /// </summary>
    public const string Page = "updates/index.html";

    /// <summary>
    /// Создать представление
    /// </summary>
    public static Info.View View(Engine.Model.Clients clients, Talritra.Application.Model.Window mainWindow)
    {
      // Создать
      var view = new Info.View();

      // Языки
      Languages.Factory.Build(view.Languages);

      // Страница изменений
      view.wBrowser.Navigate(Talritra.Properties.Resources.CdnUrl + Page);

      return view;
    }
  }
  #endregion
}
