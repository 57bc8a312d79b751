using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading;
using Raw = Telmebex.Most.Configuration.Model.Raw;

namespace Telmebex.Most.Background.Configurations
{
	/// <summary>
	/// Brings the cache up to the content server: the configuration and transactions of each
	/// version that the cache lacks or that has transactions the cache lacks (what the update
	/// generator finds). The packages' files are fetched when they are installed.
	/// </summary>
	public class ObservableUpdater
	{
		/// <summary>
		/// Raised on the caller's context; the model is then done.
		/// </summary>
		public event EventHandler<AsyncCompletedEventArgs> Completed;

		public void Run(Configuration.Model.Configurations local, Model model, Background.Model progress)
		{
			Job.Run(job =>
			{
				Exception error = null;
				try
				{
					using (WebClient client = new WebClient())
					{
						List<Raw.Transactions> remote = Web.Transactions.Load(client, Web.Configurations.Load(client));
						HashSet<Raw.Transaction> updates = new HashSet<Raw.Transaction>(
							Engine.Factory.Model.Update.Transactions.Generate(local, remote, CancellationToken.None).Transactions);
						List<string> versions = remote
							.Where(transactions => local == null || !local.ContainsKey(transactions.Version) || transactions.Items.Any(updates.Contains))
							.Select(transactions => transactions.Version)
							.ToList();
						for (int i = 0; i < versions.Count; i++)
						{
							string folder = Configuration.Storage.Raw.Storage.Cache.Combine(versions[i]);
							foreach (string name in new[] { Raw.Configuration.FileName, Raw.Transactions.FileName })
							{
								Job.Download(client, $"{Web.Host.Cache.Url}/{versions[i]}/{name}", Talritra.Factory.Path.Combine(folder, name));
							}
							Talritra.Logger.Log($"[Configurations][Update]{versions[i]}");
							double percent = 100.0 * (i + 1) / versions.Count;
							job.Post(() => progress?.Progress = percent);
						}
					}
				}
				catch (Exception e)
				{
					error = e;
					Talritra.Logger.Log("[Configurations][Update]", e);
				}
				job.Post(() =>
				{
					model.State = Model.States.done;
					Completed?.Invoke(this, new AsyncCompletedEventArgs(error, false, null));
				});
			});
		}
	}
}
