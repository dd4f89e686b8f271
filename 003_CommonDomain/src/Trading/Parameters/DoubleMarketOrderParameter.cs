/*
 * Extends MarketOrderParameter with the position to be doubled. Side, symbol, size, method name
 * and VWAP mode go to the base constructor. When no VWAP mode is passed, the enum's default is
 * used.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Parameters
{
    /// <summary>
    /// A market order that doubles an existing position.
    /// </summary>
    public class DoubleMarketOrderParameter : MarketOrderParameter
    {
        public DoubleMarketOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbolModel, Size size, IPosition position,
            VwapCalculationMode vwapCalculationMode = default)
            : base(methodName, tradeSide, symbolModel, size, vwapCalculationMode)
        {
            Position = position;
        }

        public IPosition Position { get; }
    }
}
