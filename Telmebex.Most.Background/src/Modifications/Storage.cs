using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Raw = Telmebex.Most.Configuration.Model.Raw;

namespace Telmebex.Most.Background.Modifications
{
	public static class Storage
	{
		/// <summary>
		/// Installs the client's selection in the background: takes each enabled package's file set
		/// from the cache (downloading a missing or wrong-sized file), writes the sets into the
		/// emptied res_mods and mods version folders, and records the installed set. The state goes
		/// Downloading, then Downloaded; Damaged when a package cannot be had whole (names the
		/// modification), FileAccessError when the game's folders refuse a write (names the folder or
		/// file that is locked, as a window open there shows it), Interrupted when the
		/// server cannot be reached or the configurations lack the client's version (names).
		/// </summary>
		public static void Install(Engine.Model.Client client, HashSet<string> names, Model.Status model, Background.Model progress)
		{
			model.CorruptedModification = null;
			progress.Progress = 0;
			model.State = Model.States.Downloading;
			List<Modification.Model.Modification> selected = client.Modifications.Selected.Where(modification => modification.Enabled).ToList();
			Job.Run(job =>
			{
				Model.States state = Model.States.Downloaded;
				string corrupted = null;
				try
				{
					if (!names.Contains(client.Version))
					{
						throw new InvalidOperationException($"No configuration of {client.Version}");
					}
					List<(string Name, Raw.Transaction Transaction)> packages = selected
						.SelectMany(modification => modification.Package.Select(package => (modification.Name, client.Transactions?.FromIndex(package.Transaction))))
						.ToList();
					string cache = Configuration.Storage.Raw.Storage.Cache.Combine(client.Version);
					int total = Math.Max(1, packages.Sum(package => package.Transaction?.Files.Count ?? 0)), count = 0;
					using (WebClient web = new WebClient())
					{
						foreach ((string name, Raw.Transaction transaction) in packages)
						{
							corrupted = name;
							foreach (Raw.File file in transaction?.Files ?? throw new InvalidDataException($"No transaction for {name}"))
							{
								string path = Talritra.Factory.Path.Combine(cache, transaction.Path, file.Path);
								if (!File.Exists(path) || new FileInfo(path).Length != file.Size)
								{
									if (Web.Host.Cache.Url == null) Web.Host.Load(web);
									Job.Download(web, $"{Web.Host.Cache.Url}/{client.Version}/{transaction.Path}/{file.Path}", path);
									if (new FileInfo(path).Length != file.Size) throw new InvalidDataException(path);
								}
								double percent = 100.0 * ++count / total;
								job.Post(() => progress.Progress = percent);
							}
						}
					}
					corrupted = null;
					Talritra.Storage.Folder.Clear(client.Extensions.FullPathResMods);
					Talritra.Storage.Folder.Clear(client.Extensions.FullPathMods);
					foreach ((_, Raw.Transaction transaction) in packages)
					{
						string target = client.Transactions.DestinationOf(transaction.Path) == Modification.Model.TransactionDestination.Mods
							? client.Extensions.FullPathMods
							: client.Extensions.FullPathResMods;
						foreach (Raw.File file in transaction.Files)
						{
							string path = Talritra.Factory.Path.Combine(target, file.Path);
							corrupted = Path.GetFileName(path);
							Talritra.Storage.File.CreateDirectory(path);
							File.Copy(Talritra.Factory.Path.Combine(cache, transaction.Path, file.Path), path, true);
						}
					}
					string record = Engine.Storage.Modifications.Path(client);
					corrupted = Path.GetFileName(record);
					Configuration.Storage.Raw.Storage.Save(record,
						new Engine.Storage.Modifications.Raw() { Timestamp = DateTime.Now, Names = selected.Select(modification => modification.Name).ToList() });
					corrupted = null;
					Talritra.Logger.Log($"[Modifications][Install]{client.Path}: {string.Join(", ", selected.Select(modification => modification.Name))}");
				}
				catch (Exception e)
				{
					corrupted = e is Talritra.Storage.AccessDenied denied ? Path.GetFileName(denied.Path) : corrupted;
					state = e is WebException web && (web.Response as HttpWebResponse)?.StatusCode != HttpStatusCode.NotFound ? Model.States.Interrupted
						: e is WebException || e is InvalidDataException ? Model.States.Damaged
						: e is IOException || e is UnauthorizedAccessException || e is Talritra.Storage.AccessDenied ? Model.States.FileAccessError
						: Model.States.Interrupted;
					Talritra.Logger.Log($"[Modifications][Install][{state}]{corrupted}", e);
				}
				job.Post(() =>
				{
					client.Modifications.Actual = Engine.Factory.Model.Modifications.Actual.Generate(client);
					model.CorruptedModification = state == Model.States.Downloaded ? null : corrupted;
					model.State = state;
				});
			});
		}
	}
}
