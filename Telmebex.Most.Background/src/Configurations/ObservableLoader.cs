using System;
using System.ComponentModel;

namespace Telmebex.Most.Background.Configurations
{
	/// <summary>
	/// Reads the local configurations from the cache in the background.
	/// </summary>
	public class ObservableLoader
	{
		/// <summary>
		/// Raised on the caller's context, after Data and the model's state are set.
		/// </summary>
		public event EventHandler<AsyncCompletedEventArgs> Completed;

		public Configuration.Model.Configurations Data { get; private set; }

		/// <summary>
		/// On success the state becomes LoadingConfigurationsSuccessfully.
		/// </summary>
		public void Run(Model model)
		{
			model.State = Model.States.Loading;
			Job.Run(job =>
			{
				Exception error = null;
				Configuration.Model.Configurations data = null;
				try
				{
					data = Configuration.Factory.Configurations.Generate();
					Talritra.Logger.Log($"[Configurations][Load]{string.Join(", ", data.Keys)}");
				}
				catch (Exception e)
				{
					error = e;
					Talritra.Logger.Log("[Configurations][Load]", e);
				}
				job.Post(() =>
				{
					Data = data;
					if (error == null)
					{
						model.State = Model.States.LoadingConfigurationsSuccessfully;
					}
					Completed?.Invoke(this, new AsyncCompletedEventArgs(error, false, null));
				});
			});
		}
	}
}
