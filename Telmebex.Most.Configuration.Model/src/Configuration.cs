using System.Collections.Generic;

namespace Telmebex.Most.Configuration.Model
{
	/// <summary>
	/// The configuration of one client version: the tree whose top items are the groups, the hash
	/// rules, the names of its modifications and the version's transactions.
	/// </summary>
	public class Configuration
	{
		public string Version { get; set; }

		public Items Items { get; set; }

		public Telmebex.Model.HashCodeRules HashCodeRules { get; set; }

		/// <summary>
		/// The names of the modifications (the leaves).
		/// </summary>
		public HashSet<string> Names { get; set; }

		public Raw.Transactions Transactions { get; set; }
	}
}
