using System.Collections.Generic;
using System.Linq;

namespace Telmebex.Most.Configuration.Factory
{
	public static class Configuration
	{
		/// <summary>
		/// The configuration of a version from the cache; null when the cache lacks it or cannot be
		/// read (logged).
		/// </summary>
		public static Model.Configuration Generate(string version)
		{
			try
			{
				string folder = Storage.Raw.Storage.Cache.Combine(version);
				Model.Raw.Configuration raw = Storage.Raw.Storage.Load<Model.Raw.Configuration>(Talritra.Factory.Path.Combine(folder, Model.Raw.Configuration.FileName));
				// A missing configuration is logged as Missing, not as an error.
				if (raw == null)
				{
					Talritra.Logger.Log($"[Configuration][Missing]{folder}");
					return null;
				}
				// The transactions file is optional; without it the list starts empty.
				Model.Raw.Transactions transactions = Storage.Raw.Storage.Load<Model.Raw.Transactions>(Talritra.Factory.Path.Combine(folder, Model.Raw.Transactions.FileName))
					?? new Model.Raw.Transactions();
				// Set from the argument, overriding whatever the file held.
				transactions.Version = version;
				Model.Items items = new Model.Items(raw.Items.Select(item => new Model.Item(item)));
				// Names come from leaf items only; duplicate names collapse into one set entry.
				return new Model.Configuration()
				{
					Version = version,
					Items = items,
					HashCodeRules = new Telmebex.Model.HashCodeRules(raw.HashCodeRules.Select(rule => new KeyValuePair<string, Telmebex.Model.HashCodeRules.Action>(rule.Pattern, rule.Action))),
					Names = new HashSet<string>(items.Leaves.Select(item => item.Name)),
					Transactions = transactions
				};
			}
			catch (System.Exception e)
			{
				// Any failure, such as malformed XML, is logged and becomes null instead of an
				// exception.
				Talritra.Logger.Log($"[Configuration][Load]{version}", e);
				return null;
			}
		}
	}
}
