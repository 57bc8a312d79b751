using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Telmebex.Most.Configuration.Storage.Raw
{
	/// <summary>
	/// The program's data folder and the raw (XML) files in it. The configuration cache is
	/// &lt;Path&gt;/.Cache: one folder a client version (configuration.xml, transactions.xml and the
	/// transactions' file sets, as the content server lays them out), plus Shared and Videos.
	/// </summary>
	public static class Storage
	{
		private static string path;

		/// <summary>
		/// The program's data folder (Talritra.Most.Data.Path) unless set.
		/// </summary>
		public static string Path
		{
			get
			{
				return path ??= Talritra.Most.Data.Path;
			}
			set
			{
				path = value;
			}
		}

		/// <summary>
		/// Null when the file does not exist; malformed XML throws.
		/// </summary>
		public static T Load<T>(string path) where T : class
		{
			if (!System.IO.File.Exists(path)) return null;
			using (FileStream stream = System.IO.File.OpenRead(path))
			{
				return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
			}
		}

		public static void Save<T>(string path, T value)
		{
			Talritra.Storage.File.CreateDirectory(path);
			using (StreamWriter writer = new StreamWriter(path))
			{
				new XmlSerializer(typeof(T)).Serialize(writer, value, Talritra.Storage.Namespace.Serializer);
			}
		}

		public static class Cache
		{
			public const string FolderName = ".Cache";

			public static string Path => Talritra.Factory.Path.Combine(Storage.Path, FolderName);

			/// <summary>
			/// The folder of a client version (or of a key such as "Shared").
			/// </summary>
			public static string Combine(string version)
			{
				return Talritra.Factory.Path.Combine(Path, version);
			}

			public static class Videos
			{
				public const string FolderName = "Videos";

				public static string Path => Combine(FolderName);

				/// <summary>
				/// Bytes of all files below; 0 when there is no folder.
				/// </summary>
				public static long Size
				{
					get
					{
						return Directory.Exists(Path)
							? new DirectoryInfo(Path).EnumerateFiles("*", SearchOption.AllDirectories).Sum(file => file.Length)
							: 0;
					}
				}

				/// <summary>
				/// Deletes every video; a file in use stays, and the failure is logged.
				/// </summary>
				public static void Purge()
				{
					try
					{
						Talritra.Storage.Folder.Clear(Path);
					}
					catch (System.Exception e)
					{
						Talritra.Logger.Log("[Cache][Videos][Purge]", e);
					}
				}
			}
		}
	}
}
