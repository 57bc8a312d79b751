namespace Telmebex.Most.Modification.Install
{
	/// <summary>
	/// The install state of a client's selection.
	/// </summary>
	public class Model
	{
		public enum States
		{
			/// <summary>
			/// The selection is not what is installed, or a file it needs is missing (from the
			/// client's folders, or from the cache when that is checked): installing is due.
			/// </summary>
			Uninstalled,
			/// <summary>
			/// The selection is installed and every file has its expected size.
			/// </summary>
			Installed,
			/// <summary>
			/// The selection is installed, but a checked file has another size than expected.
			/// </summary>
			Modified
		}

		public States State { get; set; }
	}
}
