/*
 * Defines four storage exceptions. Each keeps the path it concerns in a read-only Path, so
 * handlers can report it; the install, for example, shows the file name taken from AccessDenied's
 * Path. The message also carries that path, and AccessDenied keeps the underlying I/O error as its
 * inner exception.
 */
namespace Talritra.Storage
{
	public class FileNotFound : System.Exception
	{
		public FileNotFound(string path) : base($"Файл не найден: {path}")
		{
			Path = path;
		}

		public string Path { get; }
	}

	/// <summary>
	/// An I/O failure inside a folder, such as a file locked by another program.
	/// </summary>
	public class AccessDenied : System.Exception
	{
		public AccessDenied(string path, System.Exception innerException) : base($"Нет доступа: {path}", innerException)
		{
			Path = path;
		}

		public string Path { get; }
	}

	public class CannotDetectVersion : System.Exception
	{
		/// <summary>
		/// The detail appears only in the message; Path holds just the path.
		/// </summary>
		public CannotDetectVersion(string path, string detail) : base($"Не удалось определить версию: {path} ({detail})")
		{
			Path = path;
		}

		public string Path { get; }
	}

	public class CannotDetectRealm : System.Exception
	{
		public CannotDetectRealm(string path, string xPath) : base($"Не удалось определить регион: {path} ({xPath})")
		{
			Path = path;
		}

		public string Path { get; }
	}
}
