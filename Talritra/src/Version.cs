using System.Text.RegularExpressions;

namespace Talritra
{
	/// <summary>
	/// Versions as the program writes them: dotted numbers such as "1.29.1.0".
	/// </summary>
	public static class Version
	{
		/// <summary>
		/// Four parts, so that it equals any generated version of 0.0.0.0.
		/// </summary>
		public static readonly System.Version Zero = new System.Version(0, 0, 0, 0);

		private static readonly Regex Numbers = new Regex(@"\d+(\.\d+)+");

		/// <summary>
		/// Always four parts; throws when the text holds no dotted number.
		/// </summary>
		public static System.Version Generate(string value)
		{
			System.Version version = System.Version.Parse(Normalize(value) ?? throw new System.FormatException(value));
			return new System.Version(version.Major, version.Minor, System.Math.Max(version.Build, 0), System.Math.Max(version.Revision, 0));
		}

		/// <summary>
		/// The first dotted number in the text (" v.1.29.1.0 #123" gives "1.29.1.0"); null when
		/// there is none.
		/// </summary>
		public static string Normalize(string value)
		{
			if (string.IsNullOrEmpty(value)) return null;
			Match match = Numbers.Match(value);
			return match.Success ? match.Value : null;
		}

		/// <summary>
		/// -1, 0 or 1. Never throws: null comes first, then keys that are no version (such as
		/// "Shared") by name ignoring case, then versions by value.
		/// </summary>
		public static int Compare(string first, string second)
		{
			if (first == null || second == null) return (first == null ? 0 : 1) - (second == null ? 0 : 1);
			bool isFirstVersion = TryGenerate(first, out System.Version firstVersion);
			bool isSecondVersion = TryGenerate(second, out System.Version secondVersion);
			if (isFirstVersion != isSecondVersion) return isFirstVersion ? 1 : -1;
			int result = isFirstVersion
				? firstVersion.CompareTo(secondVersion)
				: string.Compare(first, second, System.StringComparison.OrdinalIgnoreCase);
			return System.Math.Sign(result);
		}

		private static bool TryGenerate(string value, out System.Version version)
		{
			try
			{
				version = value.Contains('.') ? Generate(value) : null;
			}
			catch
			{
				version = null;
			}
			return version != null;
		}
	}
}
