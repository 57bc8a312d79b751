using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ValveDataFormat.Model
{
	/// <summary>
	/// A key of Steam's text format: either a quoted value or a block of children.
	/// </summary>
	public class Item
	{
		public string Key { get; set; }

		public string Value { get; set; }

		public List<Item> Children { get; } = new List<Item>();
	}
}

namespace ValveDataFormat.Storage
{
	/// <summary>
	/// Reads files such as libraryfolders.vdf and appmanifest_*.acf: quoted keys followed by a
	/// quoted value or by a braced block; "//" starts a comment.
	/// </summary>
	public static class Item
	{
		/// <summary>
		/// A nameless root whose children are the file's top keys; null when the file is missing
		/// or the path is empty.
		/// </summary>
		public static Model.Item Load(string path)
		{
			if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) return null;
			return Parse(System.IO.File.ReadAllText(path));
		}

		public static Model.Item Parse(string text)
		{
			Stack<Model.Item> blocks = new Stack<Model.Item>();
			blocks.Push(new Model.Item());
			Model.Item pending = null;
			int index = 0;
			while (index < text.Length)
			{
				char current = text[index];
				if (char.IsWhiteSpace(current))
				{
					index++;
				}
				else if (current == '/' && index + 1 < text.Length && text[index + 1] == '/')
				{
					index = text.IndexOf('\n', index) is int end && end >= 0 ? end : text.Length;
				}
				else if (current == '{')
				{
					if (pending == null) throw new FormatException($"'{{' without a key at {index}");
					blocks.Push(pending);
					pending = null;
					index++;
				}
				else if (current == '}')
				{
					if (blocks.Count == 1) throw new FormatException($"'}}' without a block at {index}");
					blocks.Pop();
					pending = null;
					index++;
				}
				else
				{
					string token = Token(text, ref index);
					if (pending == null)
					{
						pending = new Model.Item() { Key = token };
						blocks.Peek().Children.Add(pending);
					}
					else
					{
						pending.Value = token;
						pending = null;
					}
				}
			}
			if (blocks.Count != 1) throw new FormatException("unclosed block");
			return blocks.Pop();
		}

		private static string Token(string text, ref int index)
		{
			StringBuilder result = new StringBuilder();
			if (text[index] != '"')
			{
				while (index < text.Length && !char.IsWhiteSpace(text[index]) && text[index] != '{' && text[index] != '}')
				{
					result.Append(text[index++]);
				}
				return result.ToString();
			}
			index++;
			while (index < text.Length && text[index] != '"')
			{
				if (text[index] == '\\' && index + 1 < text.Length)
				{
					index++;
					result.Append(text[index] switch { 'n' => '\n', 't' => '\t', _ => text[index] });
				}
				else
				{
					result.Append(text[index]);
				}
				index++;
			}
			if (index >= text.Length) throw new FormatException("unclosed quote");
			index++;
			return result.ToString();
		}
	}
}

namespace ValveDataFormat.Factory
{
	public static class Item
	{
		/// <summary>
		/// Follows a dotted path of keys from the root, ignoring case; null when a key is missing or
		/// the root is null.
		/// </summary>
		public static Model.Item Find(Model.Item root, string path)
		{
			Model.Item result = root;
			foreach (string key in path.Split('.'))
			{
				result = result?.Children.FirstOrDefault(child => string.Equals(child.Key, key, StringComparison.OrdinalIgnoreCase));
			}
			return result;
		}
	}
}
