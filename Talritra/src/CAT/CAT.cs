using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Talritra.CAT
{
	/// <summary>
	/// Stand-in for the error-report service: its server is not part of this program, so each
	/// report is written to the journal.
	/// </summary>
	public class Handler
	{
		public void Send(object report)
		{
			Logger.Log($"[CAT][SendError]{report}");
		}
	}

	public static class Context
	{
		public static Handler Handler { get; set; }
	}

	public static class Commands
	{
		/// <summary>
		/// Takes a key such as "App.Check" or an error made by Factory.Error.
		/// </summary>
		public static ICommand SendError { get; } = new Command(report => Context.Handler?.Send(report));
	}

	/// <summary>
	/// An error report: its key, the client and, for installs, the modifications.
	/// </summary>
	public class Error
	{
		public string Key { get; set; }

		public Model.Client Client { get; set; }

		public IEnumerable<string> Modifications { get; set; }

		public string CorruptedModification { get; set; }

		public override string ToString()
		{
			return $"{Key} {Client?.Platform} {Client?.Version} {Client?.Path}"
				+ (Modifications == null ? string.Empty : $" [{string.Join(", ", Modifications)}]")
				+ (string.IsNullOrEmpty(CorruptedModification) ? string.Empty : $" {CorruptedModification}");
		}
	}

	/// <summary>
	/// A command that is always open and hands its parameter on.
	/// </summary>
	internal sealed class Command : ICommand
	{
		private readonly Action<object> execute;

		public Command(Action<object> execute)
		{
			this.execute = execute;
		}

		public event EventHandler CanExecuteChanged { add { } remove { } }

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			execute(parameter);
		}
	}
}

namespace Talritra.CAT.Factory
{
	public static class Context
	{
		public static global::Talritra.CAT.Handler Handler()
		{
			return new global::Talritra.CAT.Handler();
		}
	}
}

namespace Talritra.CAT.Factory.Error
{
	public static class Most
	{
		public static global::Talritra.CAT.Error Generate(string key, Model.Client client)
		{
			return new global::Talritra.CAT.Error() { Key = key, Client = client };
		}

		public static global::Talritra.CAT.Error Generate(string key, Model.Client client, System.Collections.Generic.IEnumerable<string> modifications, string corruptedModification)
		{
			return new global::Talritra.CAT.Error() { Key = key, Client = client, Modifications = modifications, CorruptedModification = corruptedModification };
		}
	}
}
