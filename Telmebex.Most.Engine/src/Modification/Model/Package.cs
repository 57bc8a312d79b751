namespace Telmebex.Most.Modification.Model
{
	public class Package
	{
		/// <summary>
		/// The index of the transaction that delivers the package.
		/// </summary>
		public int Transaction { get; set; }

		/// <summary>
		/// The transaction's file set: its folder under the version's folder of the cache.
		/// </summary>
		public string Path { get; set; }
	}
}
