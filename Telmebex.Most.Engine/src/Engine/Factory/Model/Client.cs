using System;

namespace Telmebex.Most.Engine.Factory.Model
{
	public static class Client
	{
		/// <summary>
		/// The platform of a client that the game center installed.
		/// </summary>
		public const string GameCenter = "LGC";

		/// <summary>
		/// Detects the game in the folder (as Steam's when it is Steam's install folder, else as the
		/// game center's), loads the configuration of its version from the cache, its transactions
		/// and its installed modifications, and adds it; isActive makes it the active client. A
		/// client already added for the folder is given back as it is. Null when no game is there
		/// (logged).
		/// </summary>
		public static global::Telmebex.Most.Engine.Model.Client Add(global::Telmebex.Most.Engine.Model.Clients clients, string path, bool isActive)
		{
			try
			{
				path = Talritra.Factory.Path.Normalize(path);
				global::Telmebex.Most.Engine.Model.Client client = clients[path];
				if (client == null)
				{
					Talritra.Model.Client detected = string.Equals(path, Talritra.Storage.Steam.Telmebex.Path, StringComparison.OrdinalIgnoreCase)
						? Talritra.Storage.Steam.Telmebex.Load(path)
						: Talritra.GameCenter.Telmebex.Load(GameCenter, path);
					if (detected == null)
					{
						Talritra.Logger.Log($"[Clients][Add][None]{path}");
						return null;
					}
					client = new global::Telmebex.Most.Engine.Model.Client(detected)
					{
						Configuration = Configuration.Factory.Configuration.Generate(detected.Version)
					};
					client.Modifications = Modifications.Generate(client);
					clients.Add(client);
					Talritra.Logger.Log($"[Clients][Add]{client.Platform} {client.Version} {path}");
				}
				if (isActive)
				{
					client.IsActive = true;
				}
				return client;
			}
			catch (Exception e)
			{
				Talritra.Logger.Log($"[Clients][Add]{path}", e);
				return null;
			}
		}
	}
}
