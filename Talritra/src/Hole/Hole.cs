using System.Collections.Generic;
using System.Windows.Input;

namespace Talritra.Hole
{
	/// <summary>
	/// Stand-in for the usage-metrics service: its server is not part of this program, so each
	/// metric is written to the journal.
	/// </summary>
	public class Handler
	{
		public void Send(object metric)
		{
			Logger.Log($"[Hole][Metric]{metric}");
		}
	}

	public static class Context
	{
		public static Handler Handler { get; set; }
	}

	public static class Commands
	{
		public static ICommand ModsWasInstalled { get; } = new CAT.Command(metric => Context.Handler?.Send(metric));
	}

	/// <summary>
	/// A metric: what happened, on which client, with which modifications.
	/// </summary>
	public class Metric
	{
		public string Action { get; set; }

		public Model.Client Client { get; set; }

		public IEnumerable<string> Modifications { get; set; }

		public override string ToString()
		{
			return $"{Action} {Client?.Platform} {Client?.Version} [{string.Join(", ", Modifications ?? new string[0])}]";
		}
	}
}

namespace Talritra.Hole.Factory
{
	public static class Context
	{
		public static global::Talritra.Hole.Handler Handler()
		{
			return new global::Talritra.Hole.Handler();
		}
	}
}

namespace Talritra.Hole.Factory.Action
{
	public static class ModsWasInstalled
	{
		public static Metric Generate(Model.Client client, IEnumerable<string> modifications)
		{
			return new Metric() { Action = nameof(ModsWasInstalled), Client = client, Modifications = modifications };
		}
	}
}
