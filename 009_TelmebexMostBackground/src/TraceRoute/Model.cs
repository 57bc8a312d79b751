namespace Telmebex.Most.Background.TraceRoute
{
	/// <summary>
	/// State of the route trace to the content server.
	/// </summary>
	public class Model
	{
		public enum States
		{
			Done,
			Scan,
			Process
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
