using System.Linq;

namespace Talritra.Factory
{
	public static class Path
	{
		private static readonly char Separator = System.IO.Path.DirectorySeparatorChar;

		/// <summary>
		/// Joins the parts that are not empty; a part may hold separators of either kind.
		/// </summary>
		public static string Combine(params string[] parts)
		{
			return Normalize(string.Join(Separator, parts.Where(part => !string.IsNullOrEmpty(part))));
		}

		/// <summary>
		/// One form for one folder: surrounding blanks, quotes and line breaks dropped, separators of
		/// this system, no doubled or trailing separator. Null stays null.
		/// </summary>
		public static string Normalize(string path)
		{
			if (path == null) return null;
			path = path.Trim().Trim('"').Trim().Replace('/', Separator).Replace('\\', Separator);
			bool isNetwork = path.StartsWith($"{Separator}{Separator}");
			string doubled = $"{Separator}{Separator}";
			while (path.Contains(doubled))
			{
				path = path.Replace(doubled, Separator.ToString());
			}
			if (path.Length > 1 && path[path.Length - 1] == Separator && path[path.Length - 2] != ':')
			{
				path = path.Substring(0, path.Length - 1);
			}
			return isNetwork ? Separator + path : path;
		}
	}
}
