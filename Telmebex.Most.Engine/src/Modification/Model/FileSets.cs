namespace Telmebex.Most.Modification.Model
{
	/// <summary>
	/// The files of a set of modifications: Actual and Expected for res_mods/&lt;version&gt;,
	/// ModsActual and ModsExpected for mods/&lt;version&gt;. Actual = on disk, Expected = what the
	/// packages deliver.
	/// </summary>
	public class FileSets
	{
		public Telmebex.Model.Files Actual { get; set; } = new Telmebex.Model.Files();

		public Telmebex.Model.Files Expected { get; set; } = new Telmebex.Model.Files();

		public Telmebex.Model.Files ModsActual { get; set; } = new Telmebex.Model.Files();

		/// <summary>
		/// Null until the caller works it out from ModsActual and the packages bound for mods.
		/// </summary>
		public Telmebex.Model.Files ModsExpected { get; set; }
	}
}
