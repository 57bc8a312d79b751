using System.Collections.Generic;
using System.Linq;

namespace Telmebex.Most.Configuration.Model
{
	public class Items : List<Item>
	{
		public Items(IEnumerable<Item> items) : base(items)
		{
		}

		/// <summary>
		/// The modifications: every leaf below, depth first.
		/// </summary>
		public IEnumerable<Item> Leaves => this.SelectMany(item => item.IsLeaf ? new[] { item } : item.Items.Leaves);
	}
}
