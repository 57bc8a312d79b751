using System;
using System.Collections.Generic;
using System.Linq;

namespace Telmebex.Most.Modification.Model
{
	/// <summary>
	/// A set of modifications: the installed, the selected or the default ones of a client.
	/// </summary>
	public class Modifications : List<Modification>
	{
		public Modifications()
		{
		}

		public Modifications(IEnumerable<Modification> modifications) : base(modifications)
		{
		}

		public FileSets Files { get; set; } = new FileSets();

		public IEnumerable<string> Names => this.Select(modification => modification.Name);

		/// <summary>
		/// When the set was installed; MinValue when not known.
		/// </summary>
		public DateTime Timestamp { get; set; } = DateTime.MinValue;

		public bool IsEmpty => Count == 0;

		/// <summary>
		/// Raised by NotifyContainerChanged, once after a batch of changes.
		/// </summary>
		public event EventHandler ContainerChanged;

		public void NotifyContainerChanged()
		{
			ContainerChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
