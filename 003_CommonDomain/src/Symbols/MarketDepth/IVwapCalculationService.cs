/*
 * Computes a volume-weighted average price for a volume from market depth items; the result may be
 * null.
 */
using System.Collections.Generic;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth
{
    public interface IVwapCalculationService
    {
        Quote? CalculateVwap(decimal volume, DigitsInfo digitsInfo, IEnumerable<IMarketDepthItemModel> marketDepthItemModels);
    }
}
