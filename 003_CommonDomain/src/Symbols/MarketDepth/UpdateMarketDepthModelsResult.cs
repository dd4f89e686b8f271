/*
 * Carries the price levels changed by a market depth update, as an enumerable of decimal prices.
 */
using System.Collections.Generic;

namespace Common.Domain.Symbols.MarketDepth
{
    public class UpdateMarketDepthModelsResult
    {
        public UpdateMarketDepthModelsResult(IEnumerable<decimal> changedPrices)
        {
            ChangedPrices = changedPrices;
        }

        public IEnumerable<decimal> ChangedPrices { get; }
    }
}
