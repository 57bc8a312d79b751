/*
 * Pulls tagged values out of a text file line by line without an XML parser. On each line, the
 * first listed tag that appears supplies the key. The value is the trimmed text between the
 * opening and closing tags.
 */
using Talritra.Factory;
using System;
using System.Collections.Generic;

namespace Talritra.Storage
{
	public static class Text
	{
		public static char[] Trims = { ' ', '\t' };

		private static string Parse(string tag, string line)
		{
			string result = null;
			int start = line.IndexOf(tag);
			// A tag at index 0 has no '<' before it and is rejected. For
			// "<clientVersion>1.2</clientVersion>", start is 1 and then 15, stop is 20, and
			// Substring(15, 3) gives "1.2".
			if (start > 0)
			{
				start += tag.Length + 1;
				int stop = line.IndexOf(tag, start);
				if (stop > 0)
				{
					result = line.Substring(start, stop - start - 2);
					result = result.Trim(Trims);
				}
			}
			return result;
		}

		private static bool Parse(string line, string[] tags, out string key, out string value)
		{
			foreach (string tag in tags)
			{
				value = Parse(tag, line);
				if (value != null)
				{
					key = tag;
					return true;
				}
			}
			key = value = null;
			return false;
		}

		public static Dictionary<string, string> Load(System.IO.TextReader stream, string[] tags)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			string line;
			while ((line = stream.ReadLine()) != null)
			{
				if (Parse(line, tags, out string key, out string value))
				{
					// A second line matching the same tag makes Add throw.
					result.Add(key, value);
				}
			}
			return result;
		}

		public static Dictionary<string, string> Load(string path, string[] tags)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			using (System.IO.StreamReader stream = new System.IO.StreamReader(path))
			{
				result = Load(stream, tags);
			}
			return result;
		}
	}
}
