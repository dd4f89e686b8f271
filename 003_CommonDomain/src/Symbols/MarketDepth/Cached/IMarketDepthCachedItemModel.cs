/*
 * Market depth entry that is given the current spot price and exposes its difference from that
 * price.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    public interface IMarketDepthCachedItemModel : IMarketDepthItemModel
    {
        void SetCurrentSpotPrice(Quote spotPrice);

        Quote DeltaFromSpot { get; }
    }
}
