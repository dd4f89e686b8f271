/*
 * Transactions loaded on demand: call LoadTransactionsIfNeeded, then use Transactions together
 * with the loading and ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trade;

namespace Common.Domain.Transactions
{
    public interface ILazyTransactionRepository : ILoadingStatusProvider, IReadyStatusProvider
    {
        IRepositoryItems<ITransaction> Transactions { get; }
        void LoadTransactionsIfNeeded();
    }
}
