namespace Telmebex.Most.Background.TraceRoute
{
	/// <summary>
	/// State of the route trace to the content server.
	/// </summary>
	public class Model : Stateful<Model.States>
	{
		public enum States
		{
			Done,
			Scan,
			Process
		}
	}
}
