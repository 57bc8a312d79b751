namespace Talritra.Model
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	/// <summary>
	/// Executables of one install, plus metadata taken from the first one found.
	/// </summary>
	public class Executables : List<Executable>, ICloneable
	{
		public object Clone()
		{
			// Copies only the items; VersionInfo, Version, Path and SubPath are not carried over
			// to the clone.
			Executables result = new Executables();
			foreach (Executable executable in this)
			{
				result.Add((Executable)executable.Clone());
			}
			return result;
		}

		public FileVersionInfo VersionInfo { get; set; }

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
