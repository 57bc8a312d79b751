namespace Talritra
{
	/// <summary>
	/// The program's texts in the current language (the UI culture that
	/// <c>Talritra.Application.Language</c> sets).
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// The key itself when there is no text for it; null stays null.
		/// </summary>
		public static string Message(string key)
		{
			if (key == null) return null;
			return Properties.Resources.ResourceManager.GetString(key, System.Globalization.CultureInfo.CurrentUICulture) ?? key;
		}
	}
}
