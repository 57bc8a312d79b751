using System.IO;
using System.Net;
using System.Xml.Serialization;
using Raw = Telmebex.Most.Configuration.Model.Raw;

namespace Telmebex.Most.Web
{
	public static class Configurations
	{
		/// <summary>
		/// The content server's list of configurations (configurations.xml at CdnUrl); the server's
		/// errors are thrown.
		/// </summary>
		public static Raw.Configurations Load(WebClient client)
		{
			using (Stream stream = client.OpenRead(Talritra.Properties.Resources.CdnUrl + Raw.Configurations.FileName))
			{
				return (Raw.Configurations)new XmlSerializer(typeof(Raw.Configurations)).Deserialize(stream);
			}
		}
	}
}
