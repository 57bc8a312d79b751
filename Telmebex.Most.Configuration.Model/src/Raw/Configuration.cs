using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telmebex.Most.Configuration.Model.Raw
{
	/// <summary>
	/// The configuration of one client version (configuration.xml in that version's folder of the
	/// cache and of the content server): the hash rules and the tree of items, whose top items are
	/// the groups (keys of Model.Group) and whose leaves are the modifications.
	/// </summary>
	[XmlRoot("Configuration")]
	public class Configuration
	{
		public const string FileName = "configuration.xml";

		[XmlAttribute]
		public string Version { get; set; }

		[XmlArray("HashCodeRules")]
		[XmlArrayItem("Rule")]
		public List<HashCodeRule> HashCodeRules { get; set; } = new List<HashCodeRule>();

		[XmlElement("Item")]
		public List<Item> Items { get; set; } = new List<Item>();
	}

	public class HashCodeRule
	{
		/// <summary>
		/// A relative file path with '*' and '?' wildcards, e.g. "*.log".
		/// </summary>
		[XmlAttribute]
		public string Pattern { get; set; }

		[XmlAttribute]
		public Telmebex.Model.HashCodeRules.Action Action { get; set; }
	}
}
