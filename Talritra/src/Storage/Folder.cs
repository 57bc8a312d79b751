/*
 * Creates, hides, removes and empties folders. Clear first resets attributes across the whole tree
 * so read-only or hidden entries can be deleted. It then removes the top-level files and
 * subfolders one by one, logging each failure and carrying on. Only after every attempt does it
 * throw, using the last failure seen.
 */
using Talritra.Factory;
using System;
using System.IO;

namespace Talritra.Storage
{
	public static class Folder
	{
		/// <summary>
		/// Deletes the folder with all its contents, then creates it again empty.
		/// </summary>
		public static void ClearByRemoveAndCreate(string path)
		{
			Remove(path);
			Create(path);
		}

		public static bool Exists(string path)
		{
			return System.IO.Directory.Exists(path);
		}

		public static string Create(string path)
		{
			if (!Exists(path))
			{
				System.IO.Directory.CreateDirectory(path);
			}
			return path;
		}

		public static void Remove(string path)
		{
			if (Exists(path))
			{
				System.IO.Directory.Delete(path, true);
			}
		}

		public static void Hide(string path)
		{
			if (Exists(path))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				if (directoryInfo != null)
				{
					directoryInfo.Attributes |= FileAttributes.Hidden;
				}
			}
		}

		public static void Clear(string path)
		{
			Exception lastKnownException = null;
			// A null, empty or missing path does nothing and throws nothing.
			if (!string.IsNullOrEmpty(path)
				&& System.IO.Directory.Exists(path))
			{
				MakeDirectoryWritable(path);
				DirectoryInfo directoryInfo = new DirectoryInfo(path);

				foreach (FileInfo file in directoryInfo.EnumerateFiles())
				{
					try
					{
						file.Delete();
					}
					catch (IOException ex)
					{
						lastKnownException = ex;
						Logger.Log(new AccessDenied(path, lastKnownException));
					}
					catch (Exception ex)
					{
						lastKnownException = ex;
						Logger.Log($"Ошибка при удалении файла {file.FullName}", lastKnownException);
					}
				}
				foreach (DirectoryInfo directory in directoryInfo.EnumerateDirectories())
				{
					try
					{
						MakeDirectoryWritable(directory.FullName);
						directory.Delete(true);
					}
					catch (IOException ex)
					{
						lastKnownException = ex;
						Logger.Log(new AccessDenied(path, lastKnownException));
					}
					catch (Exception ex)
					{
						lastKnownException = ex;
						Logger.Log($"Ошибка при удалении директории {directory.FullName}", lastKnownException);
					}
				}
			}
			if (lastKnownException != null)
			{
				// An IOException is reported as AccessDenied wrapping it; anything else, such as
				// UnauthorizedAccessException, is rethrown as it was.
				if (lastKnownException is IOException)
				{
					throw new AccessDenied(path, lastKnownException);
				}
				else
				{
					throw lastKnownException;
				}
			}
		}

		private static void MakeDirectoryWritable(string path)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(path);
			// Setting Normal clears read-only, hidden and every other attribute, on the root and
			// on each entry at any depth.
			directoryInfo.Attributes = FileAttributes.Normal;

			foreach (FileSystemInfo item in directoryInfo.GetFileSystemInfos("*", SearchOption.AllDirectories))
			{
				item.Attributes = FileAttributes.Normal;
			}
		}
	}

}
