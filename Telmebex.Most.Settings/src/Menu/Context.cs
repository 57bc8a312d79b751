namespace Telmebex.Most.Settings.Menu
{
	#region Подписи
	/// <summary>
	/// Контекст View
	/// </summary>
	public static class Context
	{
		/// <summary>
		/// Кеш артефакта View
		/// </summary>
		public static View View { get; set; }
	}
	#endregion
}
