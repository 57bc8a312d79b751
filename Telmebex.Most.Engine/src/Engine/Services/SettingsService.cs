namespace Telmebex.Most.Engine.Services
{
	/// <summary>
	/// Reads settings.xml of the data folder once; a missing or unreadable file gives the defaults.
	/// </summary>
	public class SettingsService : ISettingsService
	{
		public const string FileName = "settings.xml";

		private static string Path => Talritra.Factory.Path.Combine(Configuration.Storage.Raw.Storage.Path, FileName);

		public SettingsService()
		{
			try
			{
				CurrentSettings = Configuration.Storage.Raw.Storage.Load<AppSettings>(Path);
			}
			catch (System.Exception e)
			{
				Talritra.Logger.Log($"[Settings][Load]{Path}", e);
			}
			CurrentSettings ??= new AppSettings();
		}

		public AppSettings CurrentSettings { get; }

		public void Save()
		{
			Configuration.Storage.Raw.Storage.Save(Path, CurrentSettings);
		}
	}
}
