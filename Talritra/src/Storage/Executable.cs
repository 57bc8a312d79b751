/*
 * Loads one executable's description from disk. The path is normalized, a missing file throws
 * FileNotFound, and the version comes from the file's version resource.
 */
using System;
using System.Diagnostics;

namespace Talritra.Storage
{
	public static class Executable
	{

		public static Model.Executable Load(string path, string fileName)
		{
			// Joins the folder and file name, then defers to the single-path overload.
			return Executable.Load(Factory.Path.Combine(path, fileName));
		}

		public static Model.Executable Load(string path)
		{
			path = Factory.Path.Normalize(path);
			Logger.Log($"[Executable][Load]{path}");
			if (!File.Exists(path))
			{
				throw new FileNotFound(path);
			}
			FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(path);
			return 
				new Model.Executable
				{
					VersionInfo = fileVersionInfo,
					Version = Factory.Version.Generate(fileVersionInfo),
					FileName = System.IO.Path.GetFileName(path),
					Path = Factory.Path.Normalize(System.IO.Path.GetDirectoryName(path))
				};
		}
	}
}
