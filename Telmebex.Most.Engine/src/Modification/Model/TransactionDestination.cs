namespace Telmebex.Most.Modification.Model
{
	/// <summary>
	/// Where a transaction's files go: res_mods/&lt;version&gt; or mods/&lt;version&gt; of the client.
	/// </summary>
	public enum TransactionDestination
	{
		ResMods,
		Mods
	}
}
