using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Common.Domain.Trading.Parameters
{
    /// <summary>
    /// What a market order is built from; the optional parts are set after construction.
    /// </summary>
    public class MarketOrderParameter
    {
        public MarketOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbolModel, Size size,
            VwapCalculationMode vwapCalculationMode = default)
        {
            MethodName = methodName;
            TradeSide = tradeSide;
            SymbolModel = symbolModel;
            Size = size;
            VwapCalculationMode = vwapCalculationMode;
        }

        public string MethodName { get; }
        public TradeSide TradeSide { get; }
        public ISymbol SymbolModel { get; }
        public Size Size { get; }
        public VwapCalculationMode VwapCalculationMode { get; }

        public bool IsCBot { get; set; }
        public string Label { get; set; }
        public string Comment { get; set; }
        public RelativeStopLoss StopLoss { get; set; }
        public decimal? TakeProfitProtection { get; set; }
        /// <summary>
        /// Null leaves the price tolerance check to the server's default.
        /// </summary>
        public bool? CheckTolerance { get; set; }
    }
}
