using System.Diagnostics;
using System.Xml;

namespace Talritra.Factory
{
	public static class Version
	{
		/// <summary>
		/// The file version as four numbers, "0.0.0.0" for a file without version data.
		/// </summary>
		public static string Generate(FileVersionInfo info)
		{
			return $"{info.FileMajorPart}.{info.FileMinorPart}.{info.FileBuildPart}.{info.FilePrivatePart}";
		}

		/// <summary>
		/// The normalised text of the first node; throws when there is none.
		/// </summary>
		public static string Generate(XmlNodeList nodes)
		{
			string result = Talritra.Version.Normalize(nodes?.Count > 0 ? nodes[0].InnerText : null);
			if (result == null)
			{
				throw new System.FormatException("version");
			}
			return result;
		}

		/// <summary>
		/// Throws when an install has no executable to take version data from.
		/// </summary>
		public static void Validate(FileVersionInfo info)
		{
			if (info == null)
			{
				throw new Storage.CannotDetectVersion(string.Empty, nameof(FileVersionInfo));
			}
		}
	}
}
