/*
 * Inputs for building a modify command: the position, desired size and side, VWAP mode, a nullable
 * tolerance flag and a method name.
 */
using Common.Domain.Sizes;
using Common.Domain.Trade;
using Common.Domain.Trading.Parameters;

namespace Common.Domain.Trading.Positions.Modification
{
    public interface IModifyActionParams
    {
        IPosition Position { get; }
        Size DesiredSize { get; }
        TradeSide TradeSide { get; }
        VwapCalculationMode VwapCalculationMode { get; }
        bool? CheckTolerance { get; }
        string Method { get; }
    }
}
