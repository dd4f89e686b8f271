namespace Common.Domain.Symbols.MarketDepth.Cached
{
    /// <summary>
    /// Market depth subscriptions served from periodically refreshed snapshots instead of a live
    /// stream.
    /// </summary>
    public interface IMarketDepthCachedSubscriptionManager : IMarketDepthSubscriptionManagerBase
    {
    }
}
