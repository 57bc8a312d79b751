using System.Collections.Generic;

namespace Telmebex.Most.Modification.Model
{
	/// <summary>
	/// A modification of the configuration (a leaf) with its packages. A disabled one is kept in its
	/// set, but its packages are not installed.
	/// </summary>
	public class Modification
	{
		public string Name { get; set; }

		public bool Enabled { get; set; }

		public List<Package> Package { get; set; } = new List<Package>();
	}
}
