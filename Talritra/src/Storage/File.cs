/*
 * Thin wrappers over System.IO file calls. Before copying or moving, they create missing parent
 * folders; Rename and Move also remove an existing target. Exists and Remove tolerate missing
 * files.
 */
using Talritra.Factory;
using System.IO;
using System.Linq;

namespace Talritra.Storage
{
	public static class File
	{
		public static string CreateDirectory(string path)
		{
			// A bare file name has no folder part to create.
			string folder = System.IO.Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
			{
				Folder.Create(folder);
			}
			return path;
		}

		public static bool Exists(string path)
		{
			return System.IO.File.Exists(path);
		}

		public static bool Create(string path)
		{
			using (System.IO.File.Create(path)){ }
			return true;
		}

		public static void Rename(string from, string to)
		{
			// File.Move throws when the target exists, so the target is deleted first.
			Remove(to);
			System.IO.File.Move(from, to);
		}

		public static void Copy(string from, string to)
		{
			CreateDirectory(to);
			// Copy does not overwrite, so an existing target still makes it throw.
			System.IO.File.Copy(from, to);
		}

		public static bool Move(string from, string to, string exceptionMessage = null)
		{
			// A missing source returns false, unless exceptionMessage is non-empty; then
			// FileNotFoundException is thrown instead.
			bool result = Exists(from);
			if (result)
			{
				CreateDirectory(to);
				Remove(to);
				System.IO.File.Move(from, to);
			}
			else if (!string.IsNullOrEmpty(exceptionMessage))
			{
				throw new FileNotFoundException(exceptionMessage, to);
			}
			return result;
		}

		public static void Hide(string path)
		{
			if (System.IO.File.Exists(path))
			{
				FileInfo fileInfo = new FileInfo(path);
				fileInfo.Attributes |= FileAttributes.Hidden;
			}
		}

		public static bool Remove(string path)
		{
			bool result = System.IO.File.Exists(path);
			if (result)
			{
				System.IO.File.Delete(path);
			}
			return result;
		}

		public static long Size(string path)
		{
			return new System.IO.FileInfo(path).Length;
		}
	}
}
