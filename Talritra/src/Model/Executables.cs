/*
 * A list of executables found under one install, with the version data taken from the first one
 * found. FullPath joins Path with SubPath, and Clone copies each item as well.
 */
namespace Talritra.Model
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	public class Executables : List<Executable>, ICloneable
	{
		public object Clone()
		{
			// Copies the items together with VersionInfo, Version, Path and SubPath.
			Executables result = new Executables { VersionInfo = VersionInfo, Version = Version, Path = Path, SubPath = SubPath };
			foreach (Executable executable in this)
			{
				result.Add((Executable)executable.Clone());
			}
			return result;
		}

		public FileVersionInfo VersionInfo { get; set; }

		/// <summary>
		/// Stays empty, not null, until Storage.Executables.Load finds a first executable.
		/// </summary>
		public string Version { get; set; } = string.Empty;

		public string FullPath
		{
			get
			{
				return Factory.Path.Combine(Path, SubPath);
			}
		}
		
		public string SubPath { get; set; } = string.Empty;

		public string Path { get; set; } = string.Empty;
	}
}
