using System;
using System.Net;
using System.Xml;

namespace Telmebex.Most.Web
{
	/// <summary>
	/// The content server's descriptor (host.xml at CdnUrl): where its content, the mirror of the
	/// configuration cache, lies.
	/// </summary>
	public static class Host
	{
		public const string FileName = "host.xml";

		public const string XPath = "host/cache";

		/// <summary>
		/// Sets Cache.Url; the server's errors are thrown.
		/// </summary>
		public static void Load(WebClient client)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(client.DownloadString(Talritra.Properties.Resources.CdnUrl + FileName));
			Uri url = new Uri(new Uri(Talritra.Properties.Resources.CdnUrl), Talritra.Factory.Xml.Value.Generate(document, XPath)[0].InnerText.Trim());
			Cache.Url = url.ToString().TrimEnd('/');
			Talritra.Logger.Log($"[Host][Load]{Cache.Url}");
		}

		public static class Cache
		{
			/// <summary>
			/// The content's address without a closing '/'; a version's files lie under
			/// &lt;Url&gt;/&lt;version&gt;/ as under the cache's folder of that version. Null until Load.
			/// </summary>
			public static string Url { get; internal set; }
		}
	}
}
