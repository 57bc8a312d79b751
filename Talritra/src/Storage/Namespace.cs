/*
 * Holds one shared XmlSerializerNamespaces whose only entry maps an empty prefix to an empty
 * namespace.
 */
namespace Talritra.Storage
{
	public static class Namespace
	{
		public static System.Xml.Serialization.XmlSerializerNamespaces Serializer = new System.Xml.Serialization.XmlSerializerNamespaces(new[]
			{
				new System.Xml.XmlQualifiedName(string.Empty, string.Empty),//Убираем xmlns:xsi и xmlns:xsd
			});
	}
}
