/*
 * Looks for the executable in each listed subfolder of an install and collects every one that
 * exists, in the order the folders are given.
 */
using Talritra.Factory;
using System.Collections.Generic;

namespace Talritra.Storage
{
	public static class Executables
	{
		public static Model.Executables Load(string path, IEnumerable<KeyValuePair<string, string>> folders)
		{
			Model.Executables result = new Model.Executables();
			Logger.Log($"[Executables][Load] {path}");
			string installedVersionName = Factory.Extensions.GetInstalledVersionName(path);
			foreach (KeyValuePair<string, string> folder in folders)
			{
				// A failure for one folder skips only that folder; if none succeeds, the list is
				// empty and Version stays empty.
				try
				{
					string subPath = folder.Key;
					string executableFileName = folder.Value;
					string executablePath = Factory.Path.Combine(path, subPath, executableFileName);
					if (File.Exists(executablePath))
					{
						Model.Executable executable = Executable.Load(executablePath);
						// The first executable found sets Path, SubPath, Version and VersionInfo
						// for the whole result; with folders win64, win32 and root, a win64 copy
						// wins.
						if (result.Count==0)
						{
							result.Path = path;
							result.SubPath = subPath;
							result.Version = installedVersionName;
							result.VersionInfo = executable.VersionInfo;
						}
						result.Add(executable);
					}
				}
				catch
				{
				}
			}
			return result;
		}
	}
}
