using System;

namespace Talritra.Storage
{
	/// <summary>
	/// Asks the content server (<c>CdnUrl</c>) what it knows of a realm's client.
	/// </summary>
	public static class CSIS
	{
		public const string FolderName = "csis";

		public const string XPath = "csis/version";

		/// <summary>
		/// Null when the server cannot be reached or has nothing for the realm.
		/// </summary>
		public static Model.CSIS Load(string realm)
		{
			try
			{
				using (System.Net.WebClient client = new System.Net.WebClient())
				{
					System.Xml.XmlDocument document = new System.Xml.XmlDocument();
					document.LoadXml(client.DownloadString($"{Properties.Resources.CdnUrl}{FolderName}/{realm}.xml"));
					return new Model.CSIS()
					{
						Realm = realm,
						Version = Factory.Version.Generate(Factory.Xml.Value.Generate(document, XPath))
					};
				}
			}
			catch (Exception e)
			{
				Logger.Log($"[CSIS][Load]{realm}", e);
				return null;
			}
		}
	}
}
