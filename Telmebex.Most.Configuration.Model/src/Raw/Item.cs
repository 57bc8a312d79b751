using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telmebex.Most.Configuration.Model.Raw
{
	/// <summary>
	/// A node of the configuration tree: a group or folder when it has items, else a modification
	/// whose packages point by index into the version's transactions.
	/// </summary>
	public class Item
	{
		public enum FormKind
		{
			CheckBox,
			Radio
		}

		[XmlAttribute]
		public string Name { get; set; }

		/// <summary>
		/// How the item is chosen: a Radio item excludes its Radio siblings.
		/// </summary>
		[XmlAttribute]
		public FormKind Form { get; set; } = FormKind.CheckBox;

		/// <summary>
		/// A disabled modification stays listed, but its packages are not installed.
		/// </summary>
		[XmlAttribute]
		public bool Enabled { get; set; } = true;

		/// <summary>
		/// Selected when nothing is installed yet.
		/// </summary>
		[XmlAttribute]
		public bool Default { get; set; }

		[XmlElement("Title")]
		public List<Title> Titles { get; set; } = new List<Title>();

		[XmlElement("Package")]
		public List<Package> Packages { get; set; } = new List<Package>();

		[XmlElement("Item")]
		public List<Item> Items { get; set; } = new List<Item>();
	}

	/// <summary>
	/// The item's name in one language, e.g. Language="ru".
	/// </summary>
	public class Title
	{
		[XmlAttribute]
		public string Language { get; set; }

		[XmlText]
		public string Value { get; set; }
	}

	public class Package
	{
		/// <summary>
		/// The Index of a transaction of the same version.
		/// </summary>
		[XmlAttribute]
		public int Transaction { get; set; }
	}
}
