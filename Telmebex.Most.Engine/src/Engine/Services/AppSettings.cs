namespace Telmebex.Most.Engine.Services
{
	/// <summary>
	/// The program's settings as settings.xml in the data folder keeps them.
	/// </summary>
	public class AppSettings
	{
		/// <summary>
		/// Checked at start: updates of the modifications run on their own.
		/// </summary>
		public bool AutoUpdateMods { get; set; }

		/// <summary>
		/// Milliseconds between two automatic updates; 30 minutes.
		/// </summary>
		public int AutoUpdateInterval { get; set; } = 30 * 60 * 1000;
	}
}
