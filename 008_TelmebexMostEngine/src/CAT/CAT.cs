namespace Telmebex.Most.CAT
{
	/// <summary>
	/// Stand-in for the program's own error-report service: its server is not part of this
	/// program, so each report is written to the journal, as Talritra.CAT does.
	/// </summary>
	public class Handler
	{
		public void Send(object report)
		{
			Talritra.Logger.Log($"[Most.CAT][SendError]{report}");
		}
	}

	public static class Context
	{
		public static Handler Handler { get; set; }
	}
}

namespace Telmebex.Most.CAT.Factory
{
	public static class Context
	{
		public static global::Telmebex.Most.CAT.Handler Handler()
		{
			return new global::Telmebex.Most.CAT.Handler();
		}
	}
}
