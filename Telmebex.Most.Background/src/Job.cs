using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.Background
{
	/// <summary>
	/// Work on the thread pool whose results go back to the caller's synchronisation context (the
	/// UI thread), where the models' listeners live.
	/// </summary>
	internal sealed class Job
	{
		private readonly SynchronizationContext context = SynchronizationContext.Current;

		/// <summary>
		/// On the caller's context when it has one, else at once.
		/// </summary>
		public void Post(Action action)
		{
			if (context == null)
			{
				action();
			}
			else
			{
				context.Post(state => action(), null);
			}
		}

		public static void Run(Action<Job> work)
		{
			Job job = new Job();
			Task.Run(() => work(job));
		}

		/// <summary>
		/// Downloads beside the target first, so that a broken download leaves no file behind.
		/// </summary>
		public static void Download(WebClient client, string url, string path)
		{
			Talritra.Storage.File.CreateDirectory(path);
			// The asynchronous form, so that the client reports its progress.
			try
			{
				client.DownloadFileTaskAsync(new System.Uri(url), path + ".part").GetAwaiter().GetResult();
			}
			catch
			{
				Talritra.Storage.File.Remove(path + ".part");
				throw;
			}
			Talritra.Storage.File.Rename(path + ".part", path);
		}
	}
}
