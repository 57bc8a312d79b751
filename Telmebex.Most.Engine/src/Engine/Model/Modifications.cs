using System;

namespace Telmebex.Most.Engine.Model
{
	/// <summary>
	/// A client's modifications: the installed (Actual), the chosen (Selected) and the default
	/// (Expected) sets.
	/// </summary>
	public class Modifications
	{
		private Modification.Model.Modifications actual;

		public Client Client { get; set; }

		/// <summary>
		/// Nothing can be installed without a configuration.
		/// </summary>
		public bool IsReadOnly => Client?.Configuration == null;

		public Modification.Model.Modifications Selected { get; set; } = new Modification.Model.Modifications();

		public Modification.Model.Modifications Expected { get; set; } = new Modification.Model.Modifications();

		public event EventHandler<Modification.Model.Modifications> ActualChanged;

		public Modification.Model.Modifications Actual
		{
			get
			{
				return actual;
			}
			set
			{
				if (actual != value)
				{
					actual = value;
					ActualChanged?.Invoke(this, value);
				}
			}
		}
	}
}
