using System.Linq;

namespace Telmebex.Most.Configuration.Storage.Raw
{
	/// <summary>
	/// Units of file size, powers of 1024, named as the program shows them.
	/// </summary>
	public class SizeUnit
	{
		public static readonly SizeUnit B = new SizeUnit("Б", 1L);
		public static readonly SizeUnit KB = new SizeUnit("КБ", 1L << 10);
		public static readonly SizeUnit MB = new SizeUnit("МБ", 1L << 20);
		public static readonly SizeUnit GB = new SizeUnit("ГБ", 1L << 30);

		private static readonly SizeUnit[] All = { B, KB, MB, GB };

		private readonly long bytes;

		private SizeUnit(string name, long bytes)
		{
			Name = name;
			this.bytes = bytes;
		}

		public string Name { get; }

		/// <summary>
		/// The largest unit that the size fills at least once; B for sizes under 1 KB.
		/// </summary>
		public static SizeUnit GetBestSizeUnit(long bytes)
		{
			return All.LastOrDefault(unit => bytes >= unit.bytes) ?? B;
		}

		public static double Convert(long value, SizeUnit from, SizeUnit to)
		{
			return (double)value * from.bytes / to.bytes;
		}
	}
}
