using System;
using System.Collections.Generic;
using System.Linq;
using Raw = Telmebex.Most.Configuration.Model.Raw;

namespace Telmebex.Most.Engine.Model
{
	/// <summary>
	/// The transactions of a client's version: the file sets that its packages point to by index.
	/// </summary>
	public class Transactions : List<Raw.Transaction>
	{
		public Transactions()
		{
		}

		public Transactions(IEnumerable<Raw.Transaction> transactions) : base(transactions)
		{
		}

		/// <summary>
		/// The transaction with that index; null when there is none.
		/// </summary>
		public Raw.Transaction FromIndex(int index)
		{
			return this.FirstOrDefault(transaction => transaction.Index == index);
		}

		/// <summary>
		/// The file set of the transaction with that index; null when there is none.
		/// </summary>
		public string PathFromIndex(int index)
		{
			return FromIndex(index)?.Path;
		}

		/// <summary>
		/// Where the file set goes; ResMods when it is not known.
		/// </summary>
		public Modification.Model.TransactionDestination DestinationOf(string path)
		{
			Enum.TryParse(this.FirstOrDefault(transaction => transaction.Path == path)?.Destination, out Modification.Model.TransactionDestination result);
			return result;
		}
	}
}
