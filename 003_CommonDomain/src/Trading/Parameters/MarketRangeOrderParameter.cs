using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Parameters
{
    /// <summary>
    /// A market order that may fill only within the slippage, in pips, from the base price.
    /// </summary>
    public class MarketRangeOrderParameter : MarketOrderParameter
    {
        public MarketRangeOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbolModel, Size size,
            decimal baseSlippagePrice, decimal slippageInPips, VwapCalculationMode vwapCalculationMode = default)
            : base(methodName, tradeSide, symbolModel, size, vwapCalculationMode)
        {
            BaseSlippagePrice = baseSlippagePrice;
            SlippageInPips = slippageInPips;
        }

        public decimal BaseSlippagePrice { get; }
        public decimal SlippageInPips { get; }

        /// <summary>
        /// The position the order adds to; null for a new position.
        /// </summary>
        public IPosition Position { get; set; }
    }
}
