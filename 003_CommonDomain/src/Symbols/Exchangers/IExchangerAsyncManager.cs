/*
 * Creates an exchanger between two assets asynchronously for a given trading account, and reports
 * a ready status.
 */
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
    public interface IExchangerAsyncManager : IReadyStatusProvider
    {
        IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to, ITradingAccountInfo trader);
    }
}
