namespace Talritra.Model
{
	/// <summary>
	/// What the content server tells of a realm: the client version it expects.
	/// </summary>
	public class CSIS
	{
		public string Realm { get; set; }

		public string Version { get; set; }
	}
}
