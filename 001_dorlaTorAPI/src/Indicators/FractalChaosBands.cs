/*
 * Exposes two read-only series, High and Low, as the two bands.
 */
namespace dorlaTor.API.Indicators
{
    public interface FractalChaosBands
    {
        IndicatorDataSeries High { get; }

        IndicatorDataSeries Low { get; }
    }
}
