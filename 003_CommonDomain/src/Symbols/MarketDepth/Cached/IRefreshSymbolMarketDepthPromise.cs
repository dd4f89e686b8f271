using Common.Domain.Promises;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    /// <summary>
    /// Completes once a fresh market depth snapshot of the symbol has arrived, or has failed to.
    /// </summary>
    public interface IRefreshSymbolMarketDepthPromise : IPromise<PromiseResult>
    {
    }
}
