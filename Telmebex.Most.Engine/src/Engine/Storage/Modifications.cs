using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telmebex.Most.Engine.Storage
{
	/// <summary>
	/// The record of a client's installed modifications: most.xml in its res_mods/&lt;version&gt;
	/// folder, so that removing the folder's content removes the record too.
	/// </summary>
	public static class Modifications
	{
		public const string FileName = "most.xml";

		[XmlRoot("Modifications")]
		public class Raw
		{
			[XmlAttribute]
			public DateTime Timestamp { get; set; }

			[XmlElement("Modification")]
			public List<string> Names { get; set; } = new List<string>();
		}

		public static string Path(Talritra.Model.Client client)
		{
			return Talritra.Factory.Path.Combine(client.Extensions.FullPathResMods, FileName);
		}

		/// <summary>
		/// Null when nothing is installed; malformed XML throws.
		/// </summary>
		public static Raw Load(Talritra.Model.Client client)
		{
			return Configuration.Storage.Raw.Storage.Load<Raw>(Path(client));
		}
	}
}
