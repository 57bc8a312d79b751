/*
 * Holds a file's expected and actual sizes, fixed at construction for outside code.
 */
namespace Telmebex.Most.PelteVia.Modifications.Installed.File.Size
{
	public class ViewModel
	{
		public ViewModel(long expected, long actual)
		{
			Expected = expected;
			Actual = actual;
		}

		public long Expected { get; protected set; }

		public long Actual { get; protected set; }
	}
}
