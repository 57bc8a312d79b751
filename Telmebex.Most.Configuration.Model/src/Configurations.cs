using System;
using System.Collections.Generic;

namespace Telmebex.Most.Configuration.Model
{
	/// <summary>
	/// The configurations of the cache, keyed by version (ignoring case).
	/// </summary>
	public class Configurations : Dictionary<string, Configuration>
	{
		public Configurations() : base(StringComparer.OrdinalIgnoreCase)
		{
		}
	}
}
