/*
 * Locates a Steam install of the game in four steps. It reads the Steam folder from the current
 * user's registry and the library folders from libraryfolders.vdf. It then finds the app manifest
 * in the first library that has it, and the install folder the manifest names. Each lookup result
 * is cached in a static field once set. Load builds a Client from an install folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talritra.Storage
{
	public static class Steam
	{
		private static string path;

		public static string Path
		{
			get
			{
				// A null registry result is not kept, so the registry is read again on the next
				// access.
				if (path == null)
				{
					path = Registry.CurrentUser.Software.Valve.Steam.Path;
				}
				return path;
			}
		}

		public static class Folders
		{
			public const string FileName = "libraryfolders.vdf";

			public const string SubPath = "Steamapps";

			public const string PathKey = "LibraryFolders";

			private static string[] paths;

			public static string[] Paths
			{
				get
				{
					if (paths == null)
					{
						string steamApps = Factory.Path.Combine(Steam.Path, SubPath);
						List<string> values = new List<string> { steamApps };

						// The default steamapps folder comes first; each entry under
						// LibraryFolders is added only if its Value is an existing folder.
						ValveDataFormat.Model.Item items = ValveDataFormat.Factory.Item.Find(ValveDataFormat.Storage.Item.Load(Factory.Path.Combine(steamApps, FileName)), PathKey);
						if (items != null)
						{
							foreach (ValveDataFormat.Model.Item item in items.Children)
							{
								if (System.IO.Directory.Exists(item.Value))
								{
									values.Add(Factory.Path.Combine(item.Value, SubPath));
								}
							}
						}

						paths = values.ToArray();
					}
					return paths;
				}
			}
		}

		public static class Telmebex
		{
			public const string PathKey = "AppState.installdir";

			public const string SubPath = "Common";

			private static string path;

			public static string Path
			{
				get
				{
					if (path == null)
					{
						// Set before the lookup, so the lookup runs once: if the manifest has no
						// install folder, or the lookup throws, later reads return an empty
						// string.
						path = string.Empty;
						ValveDataFormat.Model.Item item = ValveDataFormat.Factory.Item.Find(ValveDataFormat.Storage.Item.Load(ApplicationConfigurationFile.Path), PathKey);
						if (item !=null && !string.IsNullOrEmpty(item.Value))
						{
							// The result is the manifest's folder, then Common, then the
							// installdir value.
							path = Factory.Path.Combine(System.IO.Path.GetDirectoryName(ApplicationConfigurationFile.Path), SubPath, item.Value);
						}
					}
					return path;
				}
			}

			public static Model.Client Load(string path)
			{
				path = Factory.Path.Normalize(path);
				Logger.Log($"[Steam][Detect]{path}");


				Storage.Telmebex.Preferences.Load(path);
				Model.Executable executable = Storage.Telmebex.Executable.Load(path);

				string binPath = Factory.Path.Combine(path, Storage.Telmebex.Binary.FolderName);

				string currentRealmFile = Factory.Path.Combine(path, "currentrealm.txt");
				// A missing or empty realm file defaults to RU; only the first line is used, upper-cased.
				string realm = !File.Exists(currentRealmFile)
					? Model.Client.DefaultRealm
					: System.IO.File.ReadLines(currentRealmFile).FirstOrDefault()?.ToUpper() ?? Model.Client.DefaultRealm;
				
				Logger.Log($"[Steam][Realm]{realm}");

				// The realm selects the expected version; ExpectedOrMaximumVersion returns the bin
				// build matching it, or else the highest one found.
				System.Version expectedVersion = Factory.CSIS.Version.Generate(CSIS.Load(realm));

				Model.Executables executables = Storage.Telmebex.Executables.ExpectedOrMaximumVersion(binPath, expectedVersion);
				Factory.Version.Validate(executables.VersionInfo);
				Model.Extensions extensions = Storage.Telmebex.Extensions.Load(executables.Path);

				// The extension folders have already been created at this point, even when an
				// invalid realm makes the method return null.
				if (!Factory.CSIS.Realm.IsValid(realm)) return null;

				return new Model.Client()
				{
					Abbreviation = Storage.Telmebex.Abbreviation,
					Platform = "Steam",
					Path = path,
					Realm = realm,
					Version = executables?.Version,
					Executables = executables,
					Runner = executable,
					Extensions = extensions
				};
			}

			public static class ApplicationConfigurationFile
			{
				public const string FileName = "appmanifest_3114940.acf";

				private static string path;

				public static string Path
				{
					get
					{
						if (path == null)
						{
							path = string.Empty;
							// Libraries are searched in Folders.Paths order, and the first one
							// containing the manifest wins; if none does, Path stays empty.
							foreach (string subPath in Steam.Folders.Paths)
							{
								string filePath = Factory.Path.Combine(subPath, FileName);
								if (System.IO.File.Exists(filePath))
								{
									path = filePath;
									break;
								}
							}
						}
						return path;
					}
				}
			}
		}
	}
}
