/*
 * Exposes the indicator's values through a single read-only Result series.
 */
namespace dorlaTor.API.Indicators
{
    public interface AccumulativeSwingIndex
    {
        IndicatorDataSeries Result { get; }
    }
}
