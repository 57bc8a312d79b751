namespace Talritra.GameCenter
{
	public static class Telmebex
	{
		/// <summary>
		/// Builds a client installed by the game center: the realm comes from the preferences
		/// (RU when they are missing), the highest version among the bin folders wins.
		/// </summary>
		public static Model.Client Load(string platform, string path)
		{
			path = Factory.Path.Normalize(path);
			Logger.Log($"[{platform}][Detect]{path}");

			Model.Preferences preferences = Storage.Telmebex.Preferences.Load(path);
			Model.Executable executable = Storage.Telmebex.Executable.Load(path);
			string realm = string.IsNullOrEmpty(preferences?.Realm) ? Model.Client.DefaultRealm : preferences.Realm;
			Logger.Log($"[{platform}][Realm]{realm}");

			Model.Executables executables = Storage.Telmebex.Executables.MaximumVersion(Factory.Path.Combine(path, Storage.Telmebex.Binary.FolderName));
			Factory.Version.Validate(executables.VersionInfo);
			Model.Extensions extensions = Storage.Telmebex.Extensions.Load(executables.Path);

			return new Model.Client()
			{
				Abbreviation = Storage.Telmebex.Abbreviation,
				Platform = platform,
				Path = path,
				Realm = realm,
				Version = executables.Version,
				Executables = executables,
				Runner = executable,
				Extensions = extensions
			};
		}
	}

	/// <summary>
	/// State of the sign-in to the game center; nothing in this program signs in, so no error
	/// occurs.
	/// </summary>
	public static class Login
	{
		public static bool ErrorsOccurred { get; internal set; }
	}
}
