/*
 * Describes one executable file by folder, file name and version; Clone makes a shallow copy that
 * shares the same FileVersionInfo.
 */
namespace Talritra.Model
{
	using Talritra.Factory;
	using System;
	using System.Diagnostics;

	public class Executable : ICloneable
	{
		public object Clone()
		{
			return MemberwiseClone();
		}

		public FileVersionInfo VersionInfo { get; set; }

		public string Version { get; set; }

		public string FileName { get; set; }

		public string Path { get; set; }

		public string FullPath
		{
			get
			{
				return Factory.Path.Combine(Path, FileName);
			}
		}
	}
}
