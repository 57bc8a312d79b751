using System.Collections.Generic;
using System.IO.Enumeration;
using System.Linq;

namespace Telmebex.Model
{
	/// <summary>
	/// How a file of the client's mod folders is treated when its size is compared with the expected
	/// one: the first rule whose pattern ('*' and '?' wildcards, matched against the relative path)
	/// fits the file name decides; a file that no rule fits is checked.
	/// </summary>
	public class HashCodeRules
	{
		public enum Action
		{
			Check,
			Ignore
		}

		private readonly List<KeyValuePair<string, Action>> rules;

		public HashCodeRules(IEnumerable<KeyValuePair<string, Action>> rules)
		{
			this.rules = rules?.ToList() ?? new List<KeyValuePair<string, Action>>();
		}

		public Action this[string fileName]
		{
			get
			{
				foreach (KeyValuePair<string, Action> rule in rules)
				{
					if (FileSystemName.MatchesSimpleExpression(rule.Key, fileName ?? string.Empty))
					{
						return rule.Value;
					}
				}
				return Action.Check;
			}
		}
	}
}
