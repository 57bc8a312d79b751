using Talritra.Registry;

namespace Talritra
{
	/// <summary>
	/// This program as its installer registered it.
	/// </summary>
	public static class Most
	{
		private static string Read(System.Func<string> value)
		{
			try
			{
				return value();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// The installed version, else the version of the running program.
		/// </summary>
		public static string Version
		{
			get
			{
				return Read(() => LocalMachine.Software.Microsoft.Windows.CurrentVersion.Uninstall.Most.DisplayVersion.Value)
					?? System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
			}
		}

		public static string Path
		{
			get { return Read(() => LocalMachine.Software.Microsoft.Windows.CurrentVersion.Uninstall.Most.InstallLocation.Value); }
		}

		public static class Data
		{
			/// <summary>
			/// Empty when the key is missing or not a GUID.
			/// </summary>
			public static System.Guid Id
			{
				get
				{
					System.Guid.TryParse(Read(() => LocalMachine.Software.Talritra.Most.Data.Id.Value), out System.Guid result);
					return result;
				}
			}

			/// <summary>
			/// The data folder that the installer registered, else &lt;local application data&gt;/Talritra/Most.
			/// </summary>
			public static string Path
			{
				get
				{
					return Read(() => LocalMachine.Software.Talritra.Most.Data.Path.Value) ?? Factory.Path.Combine(
						System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Company.Name, "Most");
				}
			}
		}
	}
}
