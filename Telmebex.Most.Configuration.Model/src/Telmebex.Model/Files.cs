using System.Collections.Generic;
using System.Linq;

namespace Telmebex.Model
{
	/// <summary>
	/// A set of files: relative path (separator '/', e.g. "gui/crosshair.txt") to size in bytes.
	/// </summary>
	public class Files : Dictionary<string, long>
	{
		public bool IsEmpty => Count == 0;

		/// <summary>
		/// Total size in bytes.
		/// </summary>
		public long Size => Values.Sum();
	}
}
