/*
 * Exposes three read-only series: MACD, Signal and Histogram, in that order.
 */
namespace dorlaTor.API.Indicators
{
    public interface MacdCrossOver
    {
        IndicatorDataSeries MACD { get; }

        IndicatorDataSeries Signal { get; }

        IndicatorDataSeries Histogram { get; }
    }
}
