using Microsoft.Win32;

namespace Talritra.Registry
{
	public static class CurrentUser
	{
		public static class Software
		{
			public const string Key = "Software";

			public static class Valve
			{
				public static string Key = Software.Key + "\\Valve";

				public static class Steam
				{
					public static string Key = Valve.Key + "\\Steam";

					public const string PathKey = "SteamPath";

					/// <summary>
					/// Steam's folder; null when Steam is not installed or there is no registry.
					/// </summary>
					public static string Path
					{
						get
						{
							try
							{
								return Computer.GetValue(global::Microsoft.Win32.Registry.CurrentUser, Key, PathKey);
							}
							catch
							{
								return null;
							}
						}
					}
				}
			}
		}
	}
}
