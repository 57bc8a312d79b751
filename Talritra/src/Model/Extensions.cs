/*
 * Builds an install's mod folder paths from Path and VersionFolderName. These are res_mods and
 * mods with a version subfolder, mods\configs without one, and the bare res_mods and mods folders.
 * A shallow Clone is enough because all state is strings.
 */
namespace Talritra.Model
{
	using Talritra.Factory;
	using System;

	public class Extensions : ICloneable
	{
		public object Clone()
		{
			return MemberwiseClone();
		}

		public const string FolderName = "res_mods";
		public const string FolderNameMods = "mods";
		public const string FolderNameConfigs = "configs";

		public string Path { get; set; }
		public string VersionFolderName { get; set; }

		public string FullPathResMods
		{
			get
			{
				// For VersionFolderName "1.0", the second argument is "res_mods\1.0", written with
				// a backslash.
				return Talritra.Factory.Path.Combine(Path, $"{FolderName}\\{VersionFolderName}");
			}
		}
		public string FullPathMods
		{
			get
			{
				return Talritra.Factory.Path.Combine(Path, $"{FolderNameMods}\\{VersionFolderName}");
			}
		}
		public string FullPathModsConfigs
		{
			get
			{
				return Talritra.Factory.Path.Combine(Path, $"{FolderNameMods}\\{FolderNameConfigs}");
			}
		}

		public string PathResMods
		{
			get
			{
				return Factory.Path.Combine(Path, FolderName);
			}
		}

		public string PathMods
		{
			get
			{
				return Factory.Path.Combine(Path, FolderNameMods);
			}
		}
	}
}
