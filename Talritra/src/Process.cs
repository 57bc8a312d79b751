using System;
using System.Linq;

namespace Talritra
{
	public static class Process
	{
		/// <summary>
		/// True when one of the executables runs; gives that process.
		/// </summary>
		public static bool IsRunning(Model.Executables executables, out System.Diagnostics.Process process)
		{
			foreach (Model.Executable executable in executables ?? new Model.Executables())
			{
				string name = System.IO.Path.GetFileNameWithoutExtension(executable.FileName);
				process = System.Diagnostics.Process.GetProcessesByName(name).FirstOrDefault(running => IsSame(running, executable.FullPath));
				if (process != null)
				{
					return true;
				}
			}
			process = null;
			return false;
		}

		/// <summary>
		/// A process whose file cannot be read (another user's) counts by its name alone.
		/// </summary>
		private static bool IsSame(System.Diagnostics.Process process, string path)
		{
			try
			{
				return string.Equals(Factory.Path.Normalize(process.MainModule?.FileName), path, StringComparison.OrdinalIgnoreCase);
			}
			catch
			{
				return true;
			}
		}
	}
}
