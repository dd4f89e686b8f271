/*
 * A promise result that is always successful, via base(true), and carries the transaction sequence
 * it was given.
 */
using System.Collections.Generic;
using Common.Domain.Promises;
using Common.Domain.Trade;

namespace Common.Domain.Transactions
{
    public class TransactionListPromiseResult : PromiseResult
    {
        public TransactionListPromiseResult(IEnumerable<ITransaction> transactions)
            : base(true)
        {
            Transactions = transactions;
        }

        public IEnumerable<ITransaction> Transactions { get; private set; }
    }
}
