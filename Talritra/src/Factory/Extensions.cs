namespace Talritra.Factory
{
	public static class Extensions
	{
		public const string FileName = "version.xml";

		public const string XPath = "version.xml/version";

		/// <summary>
		/// The install folder: the given one when it holds version.xml, else its parent (the given
		/// folder may be the install's bin).
		/// </summary>
		private static string InstallPath(string path)
		{
			path = Path.Normalize(path);
			if (string.IsNullOrEmpty(path) || System.IO.File.Exists(Path.Combine(path, FileName)))
			{
				return path;
			}
			return System.IO.Path.GetDirectoryName(path) ?? path;
		}

		/// <summary>
		/// The client version from the install's version.xml; null when it cannot be read.
		/// </summary>
		public static string GetInstalledVersionName(string path)
		{
			try
			{
				return Version.Generate(Storage.Xml.Load(InstallPath(path), FileName, XPath));
			}
			catch (System.Exception e)
			{
				Logger.Log($"[Extensions][version.xml]{path}", e);
				return null;
			}
		}

		public static Model.Extensions Generate(string path)
		{
			return new Model.Extensions()
			{
				Path = InstallPath(path),
				VersionFolderName = GetInstalledVersionName(path)
			};
		}
	}
}
