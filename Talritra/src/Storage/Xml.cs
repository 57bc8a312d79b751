/*
 * Loads XML documents and selects nodes by XPath. A missing file throws FileNotFound before
 * parsing, and a malformed one throws from XmlDocument.Load.
 */
using Talritra.Factory;
using System.IO;
using System.Xml;

namespace Talritra.Storage
{
	public static class Xml
	{
		public static XmlNodeList Load(string path, string fileName, string xPath)
		{
			// Joins the two parts with System.IO.Path.Combine, unlike the Factory.Path joins used
			// elsewhere.
			return Load(System.IO.Path.Combine(path, fileName), xPath);
		}
		public static XmlNodeList Load(string path, string xPath)
		{
			return Factory.Xml.Value.Generate(Load(path, false), xPath);
		}
		public static XmlDocument Load(string path, bool ignoreErrors = false)
		{
			if (!File.Exists(path))
				throw new FileNotFound(path);
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(path);
			return xmlDocument;
		}
		public static void Save(string path, XmlDocument xmlDocument)
		{
			xmlDocument.Save(path);
		}
	}
}
