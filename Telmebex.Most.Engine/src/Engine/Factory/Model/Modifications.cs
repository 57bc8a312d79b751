using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Raw = Telmebex.Most.Configuration.Model.Raw;

namespace Telmebex.Most.Engine.Factory.Model
{
	public static class Modifications
	{
		/// <summary>
		/// The client's modifications: the installed set, the default set (the items marked
		/// Default) and the selection, built from the installed set, or from the default set when
		/// nothing is installed. Null without a configuration.
		/// </summary>
		public static global::Telmebex.Most.Engine.Model.Modifications Generate(global::Telmebex.Most.Engine.Model.Client client)
		{
			if (client?.Configuration == null) return null;
			global::Telmebex.Most.Engine.Model.Modifications result = new global::Telmebex.Most.Engine.Model.Modifications()
			{
				Client = client,
				Actual = Actual.Generate(client),
				Expected = new Modification.Model.Modifications(client.Configuration.Items.Leaves.Where(item => item.Raw.Default).Select(item => FromItem(client, item)))
			};
			Build(client, result.Actual.IsEmpty ? result.Expected : result.Actual, result.Selected);
			return result;
		}

		/// <summary>
		/// Replaces the selection with the modifications of source that the client's configuration
		/// knows, then tells the selection's and the client's listeners once.
		/// </summary>
		public static void Build(global::Telmebex.Most.Engine.Model.Client client, Modification.Model.Modifications source, Modification.Model.Modifications selected)
		{
			HashSet<string> names = client?.Configuration?.Names;
			List<Modification.Model.Modification> modifications = (source ?? new Modification.Model.Modifications()).Where(modification => names == null || names.Contains(modification.Name)).ToList();
			selected.Clear();
			selected.AddRange(modifications);
			selected.NotifyContainerChanged();
			client?.NotifyModificationsUpdated();
		}

		/// <summary>
		/// A leaf of the configuration as a modification, with the file sets of its packages.
		/// </summary>
		public static Modification.Model.Modification FromItem(global::Telmebex.Most.Engine.Model.Client client, Configuration.Model.Item item)
		{
			return new Modification.Model.Modification()
			{
				Name = item.Name,
				Enabled = item.Enabled,
				Package = item.Raw.Packages
					.Select(package => new Modification.Model.Package() { Transaction = package.Transaction, Path = client.Transactions?.PathFromIndex(package.Transaction) })
					.ToList()
			};
		}

		public static class Actual
		{
			/// <summary>
			/// The installed set: the modifications that the record names (one that the
			/// configuration no longer knows stays, disabled and without packages) with its time,
			/// the files of res_mods and mods, and the files that the enabled packages bound for
			/// res_mods deliver. An unreadable record counts as none (logged).
			/// </summary>
			public static Modification.Model.Modifications Generate(global::Telmebex.Most.Engine.Model.Client client)
			{
				Storage.Modifications.Raw record = null;
				try
				{
					record = Storage.Modifications.Load(client);
				}
				catch (Exception e)
				{
					Talritra.Logger.Log($"[Modifications][Record]{Storage.Modifications.Path(client)}", e);
				}
				List<Configuration.Model.Item> items = client.Configuration?.Items.Leaves.ToList() ?? new List<Configuration.Model.Item>();
				Modification.Model.Modifications result = new Modification.Model.Modifications(
					(record?.Names ?? new List<string>()).Select(name =>
						items.FirstOrDefault(item => item.Name == name) is Configuration.Model.Item leaf
							? FromItem(client, leaf)
							: new Modification.Model.Modification() { Name = name }));
				result.Timestamp = record?.Timestamp ?? DateTime.MinValue;
				result.Files.Actual = Scan(client.Extensions.FullPathResMods);
				result.Files.ModsActual = Scan(client.Extensions.FullPathMods);
				IEnumerable<Raw.Transaction> transactions = result
					.Where(modification => modification.Enabled)
					.SelectMany(modification => modification.Package)
					.Select(package => client.Transactions?.FromIndex(package.Transaction))
					.Where(transaction => transaction != null && client.Transactions.DestinationOf(transaction.Path) == Modification.Model.TransactionDestination.ResMods);
				foreach (Raw.File file in transactions.SelectMany(transaction => transaction.Files))
				{
					result.Files.Expected[file.Path] = file.Size;
				}
				return result;
			}

			/// <summary>
			/// Empties the client's res_mods and mods version folders (the record goes with them)
			/// and reads the installed set anew; a file that cannot be removed stays (logged).
			/// </summary>
			public static void Uninstall(global::Telmebex.Most.Engine.Model.Client client)
			{
				if (client == null) return;
				try
				{
					Talritra.Storage.Folder.Clear(client.Extensions.FullPathResMods);
					Talritra.Storage.Folder.Clear(client.Extensions.FullPathMods);
					Talritra.Logger.Log($"[Modifications][Uninstall]{client.Path}");
				}
				catch (Exception e)
				{
					Talritra.Logger.Log($"[Modifications][Uninstall]{client.Path}", e);
				}
				if (client.Modifications != null)
				{
					client.Modifications.Actual = Generate(client);
				}
			}

			/// <summary>
			/// The files below the folder by relative path, except the record.
			/// </summary>
			private static Telmebex.Model.Files Scan(string folder)
			{
				Telmebex.Model.Files result = new Telmebex.Model.Files();
				foreach (string file in Directory.Exists(folder) ? Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories) : Enumerable.Empty<string>())
				{
					string key = System.IO.Path.GetRelativePath(folder, file).Replace('\\', '/');
					if (key != Storage.Modifications.FileName)
					{
						result.Add(key, new FileInfo(file).Length);
					}
				}
				return result;
			}
		}
	}
}
