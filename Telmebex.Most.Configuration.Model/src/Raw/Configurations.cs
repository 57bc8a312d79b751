using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telmebex.Most.Configuration.Model.Raw
{
	/// <summary>
	/// The content server's list of configurations (configurations.xml): one entry a client version,
	/// or a key such as "Shared" or "Videos"; the entries carry only their Version.
	/// </summary>
	[XmlRoot("Configurations")]
	public class Configurations : List<Configuration>
	{
		public const string FileName = "configurations.xml";
	}
}
