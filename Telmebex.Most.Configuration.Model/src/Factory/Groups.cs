using System.Collections.Generic;
using System.Linq;

namespace Telmebex.Most.Configuration.Factory
{
	public static class Groups
	{
		public static class Names
		{
			/// <summary>
			/// The names of the configuration's top items, the groups; none for no configuration.
			/// </summary>
			public static IEnumerable<string> Generate(Model.Configuration configuration)
			{
				return configuration?.Items?.Select(item => item.Name) ?? Enumerable.Empty<string>();
			}
		}
	}
}
