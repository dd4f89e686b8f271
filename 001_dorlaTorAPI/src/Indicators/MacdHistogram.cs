/*
 * Exposes Histogram and Signal series only, with no separate MACD line.
 */
namespace dorlaTor.API.Indicators
{
    public interface MacdHistogram
    {
        IndicatorDataSeries Histogram { get; }

        IndicatorDataSeries Signal { get; }
    }
}
