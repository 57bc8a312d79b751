/*
 * Reads a realm code from an XML file by XPath. Any failure, including a missing file, is reported
 * as CannotDetectRealm with the full path and XPath.
 */
using Talritra.Factory;
using System.Xml;

namespace Talritra.Storage
{
	public static class Realm
	{
		public static string Load(string path, string fileName, string xPath)
		{
			path = Factory.Path.Combine(path, fileName);
			try
			{
				Logger.Log($"[Realm][Load]{path}");
				return Factory.Realm.Generate(Xml.Load(path, xPath));
			}
			catch
			{
				throw new CannotDetectRealm(path, xPath);
			}
		}
	}
}
