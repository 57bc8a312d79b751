using System.Globalization;
using System.Linq;

namespace Telmebex.Most.Configuration.Model
{
	/// <summary>
	/// A node of a client's configuration tree, read from its raw form.
	/// </summary>
	public class Item
	{
		public Item(Raw.Item raw)
		{
			Raw = raw;
			Items = new Items(raw.Items.Select(item => new Item(item)));
		}

		public Raw.Item Raw { get; }

		public string Name => Raw.Name;

		/// <summary>
		/// The title in the current UI language, else the first title, else the name; read anew on
		/// every call, so a language change shows at once.
		/// </summary>
		public string LocalizedName
		{
			get
			{
				string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				return (Raw.Titles.FirstOrDefault(title => title.Language == language) ?? Raw.Titles.FirstOrDefault())?.Value ?? Name;
			}
		}

		public bool Enabled => Raw.Enabled;

		public bool IsLeaf => Items.Count == 0;

		public Items Items { get; }
	}
}
