using Common.Domain.Symbols.Trend;

namespace Common.Domain.Trading.Positions
{
    /// <summary>
    /// The estimated close price of a position, its direction and the profit in pips.
    /// </summary>
    public class PositionCalculatedValues : IPositionCalculatedValues
    {
        public PositionCalculatedValues(decimal? estimatedClosePrice, TrendDirection estimatedClosePriceDirection, decimal? pips)
        {
            EstimatedClosePrice = estimatedClosePrice;
            EstimatedClosePriceDirection = estimatedClosePriceDirection;
            Pips = pips;
        }

        public decimal? EstimatedClosePrice { get; }

        public TrendDirection EstimatedClosePriceDirection { get; }

        public decimal? Pips { get; }
    }
}
