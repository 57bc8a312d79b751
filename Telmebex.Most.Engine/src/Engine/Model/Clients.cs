using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Telmebex.Most.Engine.Model
{
	/// <summary>
	/// The detected clients, one a folder; at most one is active: activating one deactivates the
	/// others.
	/// </summary>
	public class Clients : IEnumerable<Client>
	{
		private readonly List<Client> items = new List<Client>();

		public Client Active { get; private set; }

		/// <summary>
		/// The client of that folder (ignoring case); null when there is none.
		/// </summary>
		public Client this[string path] => items.FirstOrDefault(client => string.Equals(client.Path, path, StringComparison.OrdinalIgnoreCase));

		/// <summary>
		/// A null client, or a second one for the same folder, is not added.
		/// </summary>
		public void Add(Client client)
		{
			if (client != null && this[client.Path] == null)
			{
				items.Add(client);
				client.IsActiveChanged += OnIsActiveChanged;
				if (client.IsActive)
				{
					OnIsActiveChanged(client, true);
				}
			}
		}

		public void Remove(Client client)
		{
			if (client != null && items.Remove(client))
			{
				client.IsActiveChanged -= OnIsActiveChanged;
				if (Active == client)
				{
					Active = null;
				}
			}
		}

		public IEnumerator<Client> GetEnumerator() => items.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		private void OnIsActiveChanged(object sender, bool isActive)
		{
			if (isActive)
			{
				Active = (Client)sender;
				foreach (Client client in items.Where(client => client != sender))
				{
					client.IsActive = false;
				}
			}
			else if (Active == sender)
			{
				Active = items.FirstOrDefault(client => client.IsActive);
			}
		}
	}
}
