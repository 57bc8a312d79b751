using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telmebex.Most.Configuration.Model.Raw
{
	/// <summary>
	/// The transactions of one version (transactions.xml beside its configuration.xml): each one
	/// delivers a file set. The list only grows; a transaction whose Index the cache lacks is an
	/// intra-version update.
	/// </summary>
	[XmlRoot("Transactions")]
	public class Transactions
	{
		public const string FileName = "transactions.xml";

		[XmlAttribute]
		public string Version { get; set; }

		[XmlElement("Transaction")]
		public List<Transaction> Items { get; set; } = new List<Transaction>();
	}

	/// <summary>
	/// A file set: the folder Path under the version's folder (of the cache and of the server)
	/// holds its Files, which are copied to the same relative paths under the Destination
	/// ("ResMods" = res_mods/&lt;version&gt;, "Mods" = mods/&lt;version&gt;).
	/// </summary>
	public class Transaction
	{
		[XmlAttribute]
		public int Index { get; set; }

		[XmlAttribute]
		public string Path { get; set; }

		[XmlAttribute]
		public string Destination { get; set; }

		[XmlElement("File")]
		public List<File> Files { get; set; } = new List<File>();
	}

	public class File
	{
		[XmlAttribute]
		public string Path { get; set; }

		[XmlAttribute]
		public long Size { get; set; }
	}
}
