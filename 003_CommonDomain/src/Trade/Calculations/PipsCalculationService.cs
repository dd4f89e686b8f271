/*
 * Obsolete static entry point that forwards to one shared PipsCalculationServiceImplementation
 * instance.
 */
using System;

namespace Common.Domain.Trade.Calculations
{
    [Obsolete("Use IPipsCalculationService instead")]
    public static class PipsCalculationService
    {
        private static readonly PipsCalculationServiceImplementation
            _pipsCalculationServiceImplementation = new PipsCalculationServiceImplementation();

        public static decimal CalculateDistanceInPips(decimal pipSize, decimal entryPrice, decimal spotPrice,
            TradeSide tradeSide)
        {
            // Arguments are reordered: the entry price becomes the base and the spot price the
            // target, so the result is the signed profit in pips.
            return _pipsCalculationServiceImplementation.CalculateProfitInPips(tradeSide, entryPrice, spotPrice, pipSize);
        }
    }
}
