/*
 * Selects the nodes of an XML document that an XPath expression matches.
 */
using System.Xml;

namespace Talritra.Factory
{
	public static class Xml
	{
		public static class Value
		{
			public static XmlNodeList Generate(XmlDocument document, string xPath)
			{
				return document.SelectNodes(xPath);
			}
		}
	}
}
