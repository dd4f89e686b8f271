/*
 * Exposes two read-only output series, Up and Down, and nothing else.
 */
namespace dorlaTor.API.Indicators
{
    public interface Aroon
    {
        IndicatorDataSeries Up { get; }

        IndicatorDataSeries Down { get; }
    }
}
