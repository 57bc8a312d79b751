using System;

namespace Telmebex.Most.Engine.Model
{
	/// <summary>
	/// A detected game client with its configuration, its transactions and its modifications.
	/// </summary>
	public class Client : Talritra.Model.Client
	{
		private Configuration.Model.Configuration configuration;

		public Client(Talritra.Model.Client client) : base(client)
		{
		}

		public event EventHandler<Configuration.Model.Configuration> ConfigurationChanged;

		/// <summary>
		/// Raised by NotifyModificationsUpdated after the selection changed.
		/// </summary>
		public event EventHandler ModificationsUpdated;

		public string Title => $"{Abbreviation} {Version}";

		/// <summary>
		/// A client without a folder stands for no client.
		/// </summary>
		public bool IsEmpty => string.IsNullOrEmpty(Path);

		/// <summary>
		/// The configuration of the client's version; null when the cache has none. Setting it also
		/// sets the transactions.
		/// </summary>
		public Configuration.Model.Configuration Configuration
		{
			get
			{
				return configuration;
			}
			set
			{
				if (configuration != value)
				{
					configuration = value;
					Transactions = value?.Transactions == null ? null : new Transactions(value.Transactions.Items);
					ConfigurationChanged?.Invoke(this, value);
				}
			}
		}

		public Transactions Transactions { get; private set; }

		/// <summary>
		/// Null when there is no configuration.
		/// </summary>
		public Modifications Modifications { get; set; }

		public void NotifyModificationsUpdated()
		{
			ModificationsUpdated?.Invoke(this, EventArgs.Empty);
		}
	}
}
