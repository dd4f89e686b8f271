using Common.Domain.Sizes;
using Common.Domain.Trade;
using Common.Domain.Trading.Parameters;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// The values a modify action builds its trade command from, taken at the moment of the request.
    /// </summary>
    public class ModifyActionParams : IModifyActionParams
    {
        public ModifyActionParams(IPosition position, Size desiredSize, TradeSide tradeSide, string method,
            VwapCalculationMode vwapCalculationMode)
        {
            Position = position;
            DesiredSize = desiredSize;
            TradeSide = tradeSide;
            Method = method;
            VwapCalculationMode = vwapCalculationMode;
        }

        public IPosition Position { get; }
        public Size DesiredSize { get; }
        public TradeSide TradeSide { get; }
        public VwapCalculationMode VwapCalculationMode { get; }
        public bool? CheckTolerance { get; set; }
        public string Method { get; }
    }
}
