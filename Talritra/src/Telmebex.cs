using System;
using System.Collections.Generic;
using System.Linq;

namespace Talritra
{
	/// <summary>
	/// The game's installs found on this computer.
	/// </summary>
	public static class Telmebex
	{
		private static string[] paths;

		/// <summary>
		/// Every install folder from the game center's apps list and from Steam, normalised, each
		/// once; detected on first use and kept until <see cref="Reset"/>.
		/// </summary>
		public static IEnumerable<string> Paths
		{
			get
			{
				if (paths == null)
				{
					List<string> found = new List<string>(Storage.ProgramData.TalritraGroup.GameCenter.apps.mt.Paths);
					found.Add(Read(() => Storage.Steam.Telmebex.Path));
					found.Add(Read(() => Registry.LocalMachine.Software.Microsoft.Windows.CurrentVersion.Uninstall.Steam.Telmebex.InstallLocation.Value));
					paths = found
						.Where(path => !string.IsNullOrEmpty(path))
						.Select(Factory.Path.Normalize)
						.Distinct(StringComparer.InvariantCultureIgnoreCase)
						.ToArray();
				}
				return paths;
			}
		}

		public static void Reset()
		{
			paths = null;
		}

		private static string Read(Func<string> value)
		{
			try
			{
				return value();
			}
			catch (Exception e)
			{
				Logger.Log("[Telmebex][Paths]", e);
				return null;
			}
		}
	}
}
