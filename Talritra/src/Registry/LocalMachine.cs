/*
 * Mirrors a branch of HKEY_LOCAL_MACHINE as nested static classes. Each level's Key appends its
 * own name to its parent's Key. Each Value property reads one named string through
 * Computer.GetValue on every access, with no caching. Values that cannot be read come back as
 * null.
 */
using Microsoft.Win32;
using System;
using System.Security.AccessControl;

namespace Talritra.Registry
{
	public static class LocalMachine
	{
		public static readonly RegistryKey Key = global::Microsoft.Win32.Registry.LocalMachine;

		public static class Software
		{
			public const string Key = "SOFTWARE";

			public static class Microsoft
			{
				/// <summary>
				/// This gives "SOFTWARE\Microsoft", and CurrentVersion.Key below becomes
				/// "SOFTWARE\Microsoft\Windows\CurrentVersion".
				/// </summary>
				public static string Key = LocalMachine.Software.Key + "\\Microsoft";

				public static class Windows
				{
					public static string Key = Microsoft.Key + "\\Windows";

					public static class CurrentVersion
					{
						public static string Key = Windows.Key + "\\CurrentVersion";

						public static class Uninstall
						{
							public static string Key = CurrentVersion.Key + "\\Uninstall";

							public static class Most
							{
								/// <summary>
								/// A subkey under Uninstall named by a fixed identifier;
								/// DisplayVersion and InstallLocation read from it.
								/// </summary>
								public static string Key = Uninstall.Key + "\\{153562D0-7343-4ABE-BA9B-46375A1997D1}_is1";

								public static class DisplayVersion
								{
									/// <summary>
									/// This is the name of a value inside Most.Key, not a path;
									/// Value passes it as the name argument.
									/// </summary>
									public const string Key = "DisplayVersion";

									public static string Value
									{
										get
										{
											return Computer.GetValue(LocalMachine.Key, Most.Key, Key);
										}
									}
								}

								public static class InstallLocation
								{
									public const string Key = "InstallLocation";

									public static string Value
									{
										get
										{
											return Computer.GetValue(LocalMachine.Key, Most.Key, Key);
										}
									}
								}
							}


							public static class Steam
							{
								/// <summary>
								/// Same path as Uninstall.Key, so the Steam entries are subkeys of
								/// Uninstall itself.
								/// </summary>
								public static string Key = Uninstall.Key
#pragma warning disable CS0162 // Обнаружен недостижимый код
									?? "";
#pragma warning restore CS0162 // Обнаружен недостижимый код
								public static class Telmebex
								{
									public const string ApplicationId = "552990";
									/// <summary>
									/// Uninstall.Key followed by "\Steam App " and ApplicationId;
									/// InstallLocation reads from this subkey.
									/// </summary>
									public static string Key = Steam.Key + "\\Steam App " + ApplicationId;

									public static class InstallLocation
									{
										public const string Key = "InstallLocation";

										public static string Value
										{
											get
											{
												return Computer.GetValue(LocalMachine.Key, Telmebex.Key, Key);
											}
										}
									}
								}
							}
						}
					}
				}
			}

			public static class Talritra
			{
				/// <summary>
				/// Built from Software.Key, so it reads "SOFTWARE\Talritra"; Most.Key adds "\Most
				/// Telmebex".
				/// </summary>
				public static string Key = $"{Software.Key}\\Talritra";

				public static class Most
				{
					public static string Key = $"{Talritra.Key}\\Most Telmebex";

					public static class Data
					{
						/// <summary>
						/// A property rather than a field, so the path is rebuilt from Most.Key on
						/// each read.
						/// </summary>
						public static string Key
						{
							get
							{
								return Most.Key + "\\Data";
							}
						}

						public static class Id
						{
							public const string Key = "Id";

							public static string Value
							{
								get
								{
									return Computer.GetValue(LocalMachine.Key, Data.Key, Key);
								}
							}
						}

						public static class Path
						{
							public const string Key = "Path";

							public static string Value
							{
								get
								{
									return Computer.GetValue(LocalMachine.Key, Data.Key, Key);
								}
							}
						}
					}
				}
			}
		}
	}
}
