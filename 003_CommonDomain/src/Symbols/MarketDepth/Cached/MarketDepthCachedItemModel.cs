/*
 * Stores one depth level as a fixed offset from a spot price, so moving the spot moves the level's
 * price. Example: spot 1.1000 with offset 0.0005 gives 1.1005; after SetCurrentSpotPrice(1.1010),
 * Price is 1.1015.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    public class MarketDepthCachedItemModel : IMarketDepthCachedItemModel
    {
        private Quote _spotPrice;

        public MarketDepthCachedItemModel(decimal volume, Quote spotPrice, Quote deltaFromSpot)
        {
            _spotPrice = spotPrice;
            DeltaFromSpot = deltaFromSpot;
            Volume = volume;
        }

        public Quote DeltaFromSpot { get; }

        public void SetCurrentSpotPrice(Quote spotPrice)
        {
            _spotPrice = spotPrice;
        }

        public decimal Volume { get; }
        public Quote Price => _spotPrice + DeltaFromSpot;
    }
}
