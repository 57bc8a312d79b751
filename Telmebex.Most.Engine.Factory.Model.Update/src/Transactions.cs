using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Raw = Telmebex.Most.Configuration.Model.Raw;

namespace Telmebex.Most.Engine.Factory.Model.Update
{
    /// <summary>
    /// Transactions that the server has and the cache lacks (intra-version updates).
    /// </summary>
    public class Transactions : global::Telmebex.Most.Engine.Model.Transactions
    {
        /// <summary>
        /// For each server list of a version that the cache holds, the transactions whose Index the
        /// cached list lacks, in the server's order; their number is UpdatesCount. Versions that the
        /// cache does not hold come with a new client version, not as updates, and are left out.
        /// </summary>
        public static UpdateGenerationResult Generate(Configuration.Model.Configurations local, List<Raw.Transactions> remote, CancellationToken cancellationToken)
        {
            Transactions result = new Transactions();
            foreach (Raw.Transactions transactions in remote ?? new List<Raw.Transactions>())
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (transactions?.Version != null && local != null && local.TryGetValue(transactions.Version, out Configuration.Model.Configuration configuration))
                {
                    HashSet<int> cached = new HashSet<int>((configuration.Transactions?.Items ?? new List<Raw.Transaction>()).Select(transaction => transaction.Index));
                    result.AddRange(transactions.Items.Where(transaction => !cached.Contains(transaction.Index)));
                }
            }
            Talritra.Logger.Log($"[Transactions][Generate]{result.Count}");
            return new UpdateGenerationResult() { Transactions = result, UpdatesCount = result.Count };
        }
    }
}
