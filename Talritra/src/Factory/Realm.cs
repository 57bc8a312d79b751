using System.Xml;

namespace Talritra.Factory
{
	public static class Realm
	{
		/// <summary>
		/// The upper-cased text of the first node; throws when it is empty.
		/// </summary>
		public static string Generate(XmlNodeList nodes)
		{
			string result = nodes?.Count > 0 ? nodes[0].InnerText.Trim().ToUpper() : null;
			if (string.IsNullOrEmpty(result))
			{
				throw new System.FormatException("realm");
			}
			return result;
		}
	}
}
