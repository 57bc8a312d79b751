/*
 * Reads a version string from an XML file by XPath; any failure becomes CannotDetectVersion
 * carrying the full path and XPath.
 */
using Talritra.Factory;
using System;

namespace Talritra.Storage
{
    public static class Version
    {
		public static string Load(string path, string fileName, string xPath)
		{
			path = Factory.Path.Combine(path, fileName);
			try
			{
				return Factory.Version.Generate(Xml.Load(path, xPath));
			}
			catch
			{
				throw new CannotDetectVersion(path, xPath);
			}
		}
	}
}
