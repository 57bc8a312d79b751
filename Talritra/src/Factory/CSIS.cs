using System.Linq;

namespace Talritra.Factory
{
	/// <summary>
	/// Rules on the game center's app folders and on the realm's client data.
	/// </summary>
	public static class CSIS
	{
		public static class Path
		{
			/// <summary>
			/// An app folder counts when it exists.
			/// </summary>
			public static bool IsValid(string path)
			{
				return !string.IsNullOrEmpty(path) && System.IO.Directory.Exists(path);
			}
		}

		public static class Version
		{
			/// <summary>
			/// The realm's expected client version, or Zero when it is not known.
			/// </summary>
			public static System.Version Generate(Model.CSIS csis)
			{
				try
				{
					return string.IsNullOrEmpty(csis?.Version) ? Talritra.Version.Zero : Talritra.Version.Generate(csis.Version);
				}
				catch
				{
					return Talritra.Version.Zero;
				}
			}
		}

		public static class Realm
		{
			/// <summary>
			/// A realm is a code of two to four Latin letters, such as "RU".
			/// </summary>
			public static bool IsValid(string realm)
			{
				return realm != null && realm.Length >= 2 && realm.Length <= 4 && realm.All(letter => letter >= 'A' && letter <= 'Z');
			}
		}
	}
}
