/*
 * Single read-only Result series is the whole surface of this indicator.
 */
namespace dorlaTor.API.Indicators
{
    public interface VerticalHorizontalFilter
    {
        IndicatorDataSeries Result { get; }
    }
}
