/*
 * Holds one detected game installation: its platform, realm, version and install path, plus its
 * executables, runner and extension folders. It also has an active flag that raises
 * IsActiveChanged. The copy constructor gives each copy its own Executables list, Runner and
 * Extensions objects.
 */
using Talritra.Factory;
using System;
using System.Security.AccessControl;

namespace Talritra.Model
{
	public class Client
	{
		private bool isActive = false;
		public event EventHandler<bool> IsActiveChanged;

		/// <summary>
		/// Realm that Steam loading uses when currentrealm.txt is missing or empty.
		/// </summary>
		public const string DefaultRealm = "RU";

		public Client() { }

		/// <summary>
		/// Executables, Runner and Extensions must be non-null, because each one is cloned.
		/// </summary>
		public Client(Client client)
		{
			Abbreviation = client.Abbreviation;
			Platform = client.Platform;
			Version = client.Version;
			Realm = client.Realm;
			Path = client.Path;
			Executables = (Executables)client.Executables.Clone();
			Runner = (Executable)client.Runner.Clone();
			Extensions = (Extensions)client.Extensions.Clone();
		}

		public string Abbreviation { get; set; }

		public string Platform { get; set; }

		private string version = "";

		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		public string Realm { get; set; }
		
		public string Path { get; set; }

		public Executables Executables { get; set; }

		public Executable Runner{ get; set; }

		public Extensions Extensions { get; set; }

		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				// The event fires only on a real change, and it carries the new value.
				if (this.isActive != value)
				{
					this.isActive = value;
					IsActiveChanged?.Invoke(this, value);
				}
			}
		}

	}
}
