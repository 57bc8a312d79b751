using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Telmebex.Most.Modification.Install
{
	public static class Factory
	{
		/// <summary>
		/// Compares the selection with the installed set. Only the enabled modifications whose names
		/// the configuration knows count (all enabled ones when names is null). Then every expected
		/// file (res_mods, and mods once ModsExpected is known) must be on disk; a size that differs
		/// makes it Modified unless the hash rules ignore the file. With checkCache, every package
		/// of the selection must also have its file set in the cache folder.
		/// </summary>
		public static Model State(Modification.Model.Modifications selected, Modification.Model.Modifications actual, Telmebex.Model.HashCodeRules rules, HashSet<string> names, string cachePath, bool checkCache)
		{
			Model result = new Model() { State = Model.States.Uninstalled };
			List<Modification.Model.Modification> wanted = Counted(selected, names).ToList();
			if (!new HashSet<string>(wanted.Select(modification => modification.Name)).SetEquals(Counted(actual, names).Select(modification => modification.Name)))
			{
				return result;
			}
			if (checkCache && wanted.SelectMany(modification => modification.Package).Any(package => !Directory.Exists(Talritra.Factory.Path.Combine(cachePath, package.Path))))
			{
				return result;
			}
			result.State = Model.States.Installed;
			Modification.Model.FileSets files = actual?.Files ?? new Modification.Model.FileSets();
			foreach ((Telmebex.Model.Files expected, Telmebex.Model.Files present) in new[] { (files.Expected, files.Actual), (files.ModsExpected, files.ModsActual) })
			{
				foreach (KeyValuePair<string, long> file in expected ?? new Telmebex.Model.Files())
				{
					if (present == null || !present.TryGetValue(file.Key, out long size))
					{
						result.State = Model.States.Uninstalled;
						return result;
					}
					if (size != file.Value && rules?[file.Key] != Telmebex.Model.HashCodeRules.Action.Ignore)
					{
						result.State = Model.States.Modified;
					}
				}
			}
			return result;
		}

		private static IEnumerable<Modification.Model.Modification> Counted(Modification.Model.Modifications modifications, HashSet<string> names)
		{
			return (modifications ?? new Modification.Model.Modifications()).Where(modification => modification.Enabled && (names == null || names.Contains(modification.Name)));
		}
	}
}
