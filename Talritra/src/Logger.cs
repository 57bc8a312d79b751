using System;

namespace Talritra
{
	/// <summary>
	/// The program's journal: every line goes through an <see cref="Interfaces.ILogger"/> into a file
	/// in the user's local data folder under <see cref="Company.Name"/>.
	/// </summary>
	public static class Logger
	{
		/// <summary>
		/// Folder of the journal files; the diagnostic report collects it whole.
		/// </summary>
		public static string Path
		{
			get
			{
				return Factory.Path.Combine(
					System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
					Company.Name, "Logs");
			}
		}

		private static readonly Interfaces.ILogger logger = new Storage.Journal(Path);

		public static void Log(string message)
		{
			logger.Log(message);
		}

		public static void Log(System.Exception exception)
		{
			logger.Log(exception);
		}

		public static void Log(string message, System.Exception exception)
		{
			logger.Log(message, exception);
		}
	}
}
