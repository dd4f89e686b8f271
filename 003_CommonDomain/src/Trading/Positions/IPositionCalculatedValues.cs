/*
 * Derived position figures: nullable estimated close price and pips, plus the close price's trend
 * direction.
 */
using Common.Domain.Symbols.Trend;

namespace Common.Domain.Trading.Positions
{
    public interface IPositionCalculatedValues
    {
        decimal? EstimatedClosePrice { get; }
        TrendDirection EstimatedClosePriceDirection { get; }
        decimal? Pips { get; }
    }
}
