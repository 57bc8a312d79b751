/*
 * Turns each client into a saved record holding only its folder and whether it is active, keeping
 * the clients' order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Telmebex.Most.Engine.Factory.Model
{
	public static class Clients
	{
		/// <summary>
		/// The clients in their saved form.
		/// </summary>
		public static List<Telmebex.Model.Raw.Client> Generate(global::Telmebex.Most.Engine.Model.Clients clients)
		{
			// A null collection of clients gives an empty list.
			return (clients ?? Enumerable.Empty<global::Telmebex.Most.Engine.Model.Client>())
				.Select(client => new Telmebex.Model.Raw.Client() { Path = client.Path, IsActive = client.IsActive })
				.ToList();
		}
	}
}
