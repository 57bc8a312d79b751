using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;

namespace Telmebex.Most.Background.Application
{
	/// <summary>
	/// The program's own upkeep: its configurations read anew for the clients, the check for a newer
	/// version on the content server (most.xml: most/version and most/installer), and the download
	/// of its installer. Each runs in the background and moves the model's state on the caller's
	/// context.
	/// </summary>
	public static class Storage
	{
		public const string FileName = "most.xml";

		/// <summary>
		/// Gives each client its configuration and modifications from the cache, then CheckingRoot;
		/// ValidationError when that fails.
		/// </summary>
		public static void Repair(Model model, Engine.Model.Clients clients)
		{
			List<Engine.Model.Client> items = clients.ToList();
			Job.Run(job =>
			{
				try
				{
					List<Configuration.Model.Configuration> configurations = items.Select(client => Configuration.Factory.Configuration.Generate(client.Version)).ToList();
					job.Post(() =>
					{
						for (int i = 0; i < items.Count; i++)
						{
							Reload(items[i], configurations[i]);
						}
						model.State = Model.States.CheckingRoot;
					});
				}
				catch (Exception e)
				{
					Talritra.Logger.Log("[Application][Repair]", e);
					job.Post(() => model.State = Model.States.ValidationError);
				}
			});
		}

		/// <summary>
		/// The client takes the configuration and the modifications that follow from it.
		/// </summary>
		public static void Reload(Engine.Model.Client client, Configuration.Model.Configuration configuration)
		{
			client.Configuration = configuration;
			client.Modifications = Engine.Factory.Model.Modifications.Generate(client);
		}

		/// <summary>
		/// Получение_наборов_отличий when the server has a newer version than Talritra.Most.Version,
		/// else UpdatingDone; Unavailable when the server cannot be reached, ApplicationError when
		/// its answer cannot be read.
		/// </summary>
		public static void Check(Model model)
		{
			Job.Run(job =>
			{
				Model.States state;
				try
				{
					string version = Load(out _);
					state = Talritra.Version.Compare(version, Talritra.Most.Version) > 0
						? Model.States.Получение_наборов_отличий
						: Model.States.UpdatingDone;
					Talritra.Logger.Log($"[Application][Check]{Talritra.Most.Version} -> {version}: {state}");
				}
				catch (WebException e)
				{
					state = Model.States.Unavailable;
					Talritra.Logger.Log("[Application][Check]", e);
				}
				catch (Exception e)
				{
					state = Model.States.ApplicationError;
					Talritra.Logger.Log("[Application][Check]", e);
				}
				job.Post(() => model.State = state);
			});
		}

		/// <summary>
		/// Fetches the newest installer into the temporary folder; its file becomes the model's Path
		/// and the state Обновление, or DownloadUpdateError.
		/// </summary>
		public static void Download(Model model, Background.Model progress)
		{
			Job.Run(job =>
			{
				try
				{
					Load(out string installer);
					string path = Talritra.Factory.Path.Combine(System.IO.Path.GetTempPath(), Talritra.Company.Name, System.IO.Path.GetFileName(installer));
					using (WebClient client = new WebClient())
					{
						client.DownloadProgressChanged += (sender, e) => job.Post(() => progress.Progress = e.ProgressPercentage);
						Job.Download(client, Talritra.Properties.Resources.CdnUrl + installer, path);
					}
					Talritra.Logger.Log($"[Application][Download]{path}");
					job.Post(() =>
					{
						progress.Progress = 100;
						model.Path = path;
						model.State = Model.States.Обновление;
					});
				}
				catch (Exception e)
				{
					Talritra.Logger.Log("[Application][Download]", e);
					job.Post(() => model.State = Model.States.DownloadUpdateError);
				}
			});
		}

		/// <summary>
		/// The newest version on the server, and its installer's address relative to the server.
		/// </summary>
		private static string Load(out string installer)
		{
			XmlDocument document = new XmlDocument();
			using (WebClient client = new WebClient())
			{
				document.LoadXml(client.DownloadString(Talritra.Properties.Resources.CdnUrl + FileName));
			}
			installer = document.SelectSingleNode("most/installer")?.InnerText.Trim();
			return document.SelectSingleNode("most/version")?.InnerText.Trim() ?? throw new InvalidDataException(FileName);
		}
	}
}
