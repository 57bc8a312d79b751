/*
 * Game-specific storage for one install: where its executable, bin folder, preferences, engine
 * config and paths file live, and how they load. Executables picks, among the candidate bin
 * folders, the build matching an expected version, or else the highest. Extensions makes sure the
 * versioned mod folders exist.
 */
using Talritra.Factory;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Talritra.Storage
{
	public static class Telmebex
	{
		public const string Abbreviation = "\"Мир танков\"";

		/// <summary>
		/// Creates res_mods\&lt;version&gt; and mods\&lt;version&gt; when they are missing;
		/// CreateDirectory also creates any missing parents.
		/// </summary>
		private static void CheckVersionFoldersExists(Model.Extensions extensions)
		{
			if (!System.IO.Directory.Exists(extensions.FullPathResMods))
			{
				System.IO.Directory.CreateDirectory(extensions.FullPathResMods);
			}
			if (!System.IO.Directory.Exists(extensions.FullPathMods))
			{
				System.IO.Directory.CreateDirectory(extensions.FullPathMods);
			}
		}

		public static class Binary
		{
			public const string FolderName = "bin";

			public static string[] CollectPaths(string path)
			{
				// Yields only the path it is given, so there is a single candidate bin folder.
				return new List<string> { path }.ToArray();
			}
		}

		public static class Executable
		{
			public const string FileName = "Telmebex.exe";

			public static Model.Executable Load(string path)
			{
				return Storage.Executable.Load(path, FileName);
			}
		}

		public static class Executables
		{
			public static Model.Executables Load(string path)
			{
				return Storage.Executables.Load(path, Folders);
			}
			public static Model.Executables MaximumVersion(string path)
			{
				// Passing Version.Zero turns off the expected-version match, so the highest
				// version wins.
				return ExpectedOrMaximumVersion(path, Talritra.Version.Zero);
			}

			public static Model.Executables ExpectedOrMaximumVersion(string path, System.Version expectedVersion)
			{
				Model.Executables result = null;
				System.Version maximumVersion = Talritra.Version.Zero;
				List<string> pathsChecked = new List<string>();
				foreach (string binPath in Telmebex.Binary.CollectPaths(path))
				{
					// A candidate that fails to load or parse is skipped; its folder name is
					// recorded only if Executables.Load succeeded.
					try
					{
						Model.Executables executables = Executables.Load(binPath);

						pathsChecked.Add(System.IO.Path.GetFileName(binPath));

						System.Version currentVersion = Talritra.Version.Generate(executables.Version);

						Logger.Log($"[Executables][{executables.Version}] {binPath}");
						// Zero disables the match; a match returns at once, without looking at
						// later candidates.
						if (expectedVersion != Talritra.Version.Zero)
						{
							if (expectedVersion == currentVersion)
							{
								Logger.Log($"[Executables] Found expected version: {executables.Version}");
								return executables;
							}
						}
						// Only a version strictly above the current maximum replaces it, so the
						// first of several equal versions is kept. A version not above Zero is
						// never picked. For example, with expected 1.2 and one candidate at 1.1,
						// 1.1 becomes the result.
						if (currentVersion > maximumVersion)
						{
							maximumVersion = currentVersion;
							result = executables;
						}
					}
					catch { }
				}
				if (result == null)
				{
					throw new CannotDetectVersion(path, string.Join(", ", pathsChecked));
				}
				Logger.Log($"[Executables] Found maximum version: {result.Version}");
				return result;
			}

			/// <summary>
			/// Order matters here: Storage.Executables.Load takes its version data from the first
			/// match, so win64 is preferred over win32 and the root folder.
			/// </summary>
			public static IEnumerable<KeyValuePair<string, string>> Folders = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("win64", Executable.FileName),
				new KeyValuePair<string, string>("win32", Executable.FileName),
				new KeyValuePair<string, string>(string.Empty, Executable.FileName),
			};
		}

		public static class EngineConfig
		{
			public const string FolderName = "res";

			public const string FileName = "engine_config.xml";

			public static Model.EngineConfig Load(string path)
			{
				Logger.Log($"[EngineConfig][Load]{path}");
				// The path is only logged; the realm is the upper-cased two-letter language name
				// of culture "RU", which is "RU".
				return 
					new Model.EngineConfig()
					{
						Realm = System.Globalization.CultureInfo.GetCultureInfo("RU").TwoLetterISOLanguageName.ToUpper()
					};
			}

			public static class XPath
			{
				public const string Realm = "customization/currentRealm";
			}
		}

		public static class Preferences
		{
			public const string FileName = "preferences.xml";
			public static Model.Preferences Load(string path)
			{
				if (!File.Exists(Factory.Path.Combine(path, FileName)))
				{
					Logger.Log($"Файл настроек {path} не найден.");
					return null;
				}
				Logger.Log($"[Preferences][Load]{path}");

				// Lines are matched by tag rather than parsed as XML; a tag missing from the file
				// leaves its value null.
				Dictionary<string, string> values = Text.Load(
					Factory.Path.Combine(path, FileName),
					TextPath.Tags);

				values.TryGetValue(TextPath.Realm, out string realm);
				values.TryGetValue(TextPath.Version, out string version);
				return 
					new Model.Preferences
					{
						Realm = realm?.ToUpper(),
						Version = Talritra.Version.Normalize(version)
					};
			}

			public static class TextPath
			{
				public const string Realm = "currentRealm";
				public const string Version = "clientVersion";
				public static readonly string[] Tags = {Realm, Version};
			}

			public static class XPath
			{
				public const string Realm = "scriptsPreferences/customization/currentRealm";
				public const string Version = "clientVersion";
			}
		}

		public static class Paths
		{
			public const string FileName = "paths.xml";

			public static string FullPath(string path)
			{
				return Factory.Path.Combine(path, FileName);
			}
		}

		public static class Extensions
		{
			public static Model.Extensions Load(string path)
			{
				Model.Extensions result = Factory.Extensions.Generate(path);
				CheckVersionFoldersExists(result);
				Logger.Log($"[Extensions][Load]{result.Path}");
				return result;
			}
		}

		public static class Custom
		{
			public static Model.Client Load(string platform, string path)
			{
				return GameCenter.Telmebex.Load(platform, path);
			}
		}
	}
}
