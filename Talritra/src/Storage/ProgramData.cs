/*
 * Builds paths under the machine-wide application data folder: Talritra\GameCenter and its data
 * and apps subfolders. Every path is recomputed on each read, except the identifier in lgc_id.dat,
 * which is read once and cached. mt.Paths scans apps for folders matching mt* and keeps those that
 * pass validation. It reads each file in them as a path and returns the distinct normalized paths.
 */
using Talritra.Factory;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Talritra.Storage
{
	public static class ProgramData
	{
		public static string Path
		{
			get
			{
				return 
					System.Environment.GetFolderPath(
						Environment.SpecialFolder.CommonApplicationData);
			}
		}

		public static class TalritraGroup
		{
			public static string Path
			{
				get
				{
					return Factory.Path.Combine(
						ProgramData.Path, 
						"Talritra");
				}
			}

			public static class GameCenter
			{
				public static string Path
				{
					get
					{
						return Factory.Path.Combine(
							ProgramData.TalritraGroup.Path, 
							"GameCenter");
					}
				}

				public static class data
				{
					public static string Path
					{
						get
						{
							return TalritraGroup.GameCenter.Path + @"\data";
						}
					}

					public static class lgc_id
					{
						private static string value = null;

						public static string Path
						{
							get
							{
								return TalritraGroup.GameCenter.data.Path + @"\lgc_id.dat";
							}
						}
						public static string Value
						{
							get
							{
								// An empty value is not treated as cached: when the file is
								// missing or unreadable, the value becomes empty and the read is
								// tried again on the next access.
								if (string.IsNullOrEmpty(value))
								{
									try
									{
										value = System.IO.File.ReadAllText(Path);
									}
									catch
									{
										value = string.Empty;
									}
								}
								return value;
							}
						}
					}
				}

				public static class apps
				{
					public static string Path
					{
						get
						{
							return TalritraGroup.GameCenter.Path + @"\apps";
						}
					}

					public static class mt
					{
						public static string Path
						{
							get
							{
								return TalritraGroup.GameCenter.apps.Path
#pragma warning disable CS0162 // Обнаружен недостижимый код
									?? "";
#pragma warning restore CS0162 // Обнаружен недостижимый код
							}
						}

						public static string SearchPattern = "mt*";

						public static string[] Paths
						{
							get
							{
								// The set drops duplicates, so two files naming the same
								// normalized path give one entry.
								HashSet<string> result = new HashSet<string>();
								// Any exception ends the scan and returns the paths gathered so
								// far; a missing apps folder gives an empty array.
								try
								{
									foreach (string path in System.IO.Directory.GetDirectories(Path, SearchPattern))
									{
										if (Factory.CSIS.Path.IsValid(path))
										{
											foreach (string file in System.IO.Directory.GetFiles(path))
											{
												string appPath = Factory.Path.Normalize(System.IO.File.ReadAllText(file));
												result.Add(appPath);
											}
										}
									}
								}
								catch { }

								return result.ToArray();
							}
						}
					}
				}
			}
		}
	}
}
