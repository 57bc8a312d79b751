namespace Telmebex.Most.Background.Configurations
{
	/// <summary>
	/// State of the local configurations: loaded, updated from the server, or in need of a look
	/// by the user.
	/// </summary>
	public class Model
	{
		public enum States
		{
			Loading,
			LoadingConfigurationsSuccessfully,
			Предупреждение,
			configUpdated,
			done
		}

		private States state;

		public event System.EventHandler<States> StateChanged;

		public States State
		{
			get { return state; }
			set
			{
				if (state != value)
				{
					state = value;
					StateChanged?.Invoke(this, value);
				}
			}
		}
	}
}
