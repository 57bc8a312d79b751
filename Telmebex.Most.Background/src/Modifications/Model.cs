namespace Telmebex.Most.Background.Modifications.Model
{
	public enum States
	{
		Normal,
		Selecting,
		Installing,
		Downloading,
		Downloaded,
		Normalized,
		Interrupted,
		FileAccessError,
		Damaged,
		Uninstalled,
		Installed,
		clean,
		done,
		changed
	}

	/// <summary>
	/// State of an install and, when a package is damaged or locked, the modification it belongs to.
	/// </summary>
	public class Status : Stateful<States>
	{
		public string CorruptedModification { get; set; }
	}
}
