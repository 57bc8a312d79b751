using Telmebex.Most.Engine.Model;

namespace Telmebex.Most.Engine.Factory.Model.Update
{
    /// <summary>
    /// Result holder with no validation; nothing here ties UpdatesCount to the number of
    /// transactions.
    /// </summary>
    public class UpdateGenerationResult
    {
        /// <summary>
        /// Сгенерированные транзакции для обновления игры.
        /// </summary>
        public Transactions Transactions { get; set; }

        /// <summary>
        /// Количество обновлений.
        /// </summary>
        public int UpdatesCount { get; set; }
    }
}
