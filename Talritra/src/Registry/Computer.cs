/*
 * Reads string values from a registry key opened read-only. A missing key, a non-string value or
 * any failure yields null or an empty result instead of an exception.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.AccessControl;

namespace Talritra.Registry
{
	public static class Computer
	{
		private const RegistryKeyPermissionCheck PermissionCheck = RegistryKeyPermissionCheck.ReadSubTree;
		private const RegistryRights Rights = RegistryRights.ExecuteKey;

		public static string GetValue(RegistryKey registryKey, string path, string name)
		{
			string result = null;
			try
			{
				using RegistryKey key = registryKey.OpenSubKey(path, PermissionCheck, Rights);
				if (key != null)
				{
					// GetValueKind throws for a value name that does not exist, and the catch
					// turns that into null.
					if (key.GetValueKind(name) == RegistryValueKind.String)
					{
						result = key.GetValue(name) as string;
					}
					else
					{
						result = null;
					}
				}
				else
				{
					// OpenSubKey returns null when the subkey does not exist.
					Trace.WriteLine($"Access denies: {registryKey}/{path}");
				}
			}
			catch
			{
				result = null;
			}
			return result;
		}

		public static Dictionary<string, string> GetValues(RegistryKey registryKey, string path)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			try
			{
				using RegistryKey key = registryKey.OpenSubKey(path, PermissionCheck, Rights);
				if (key != null)
				{
					foreach (string name in key.GetValueNames())
					{
						// Non-string values are stored as null; if an exception stops the loop,
						// the entries read so far are returned.
						result.Add(name, key.GetValue(name) as string);
					}
				}
				else
				{
					Trace.WriteLine($"Access denies: {registryKey}/{path}");
				}
			}
			catch
			{ }
			return result;
		}
	}
}
