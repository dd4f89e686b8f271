/*
 * Refreshes one symbol's market depth asynchronously as a promise, and reports a ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    public interface IMarketDepthRefreshService : IReadyStatusProvider
    {
        IPromise<PromiseResult> RefreshMarketDepthFor(ISymbol symbolModel);
    }
}
