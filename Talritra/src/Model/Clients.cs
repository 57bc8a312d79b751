/*
 * Indexes clients by install path, so each path maps to at most one client; when paths repeat, the
 * first client wins.
 */
using System;
using System.Collections.Generic;

namespace Talritra.Model
{
	public class Clients
	{
		private Dictionary<string, Client> clients = new Dictionary<string, Client>();


		public Clients(IEnumerable<Client> values)
		{
			// A failure while enumerating values is logged, and the clients added before it are
			// kept.
			try
			{
				foreach (Client client in values)
				{
					// A client without a path has no key and is skipped.
					if (client.Path != null && !clients.ContainsKey(client.Path))
					{
						clients.Add(client.Path, client);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(e);
			}
		}

		/// <summary>
		/// Returns null for a null or empty path and for any path not added; keys match with the
		/// dictionary's default case-sensitive comparison.
		/// </summary>
		public Client this[string path] 
		{
			get
			{
				if (!string.IsNullOrEmpty(path))
				{
					if (!clients.TryGetValue(path, out Client value))
					{
						return null;
					}
					else
					{
						return value;
					}
				}
				else
				{
					return null;
				}
			}
		}

		public IEnumerable<string> Keys
		{
			get { return clients.Keys; }
		}

		public IEnumerable<Client> Values
		{
			get { return clients.Values; }
		}

		public Client FirstOrDefault
		{
			get
			{
				var iter = Values.GetEnumerator();
				iter.MoveNext();
				return iter.Current;
			}
		}
	}
}
