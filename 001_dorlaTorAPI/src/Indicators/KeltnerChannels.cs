/*
 * Exposes three read-only series: the Main line, plus Top and Bottom.
 */
namespace dorlaTor.API.Indicators
{
    public interface KeltnerChannels
    {
        IndicatorDataSeries Main { get; }

        IndicatorDataSeries Top { get; }

        IndicatorDataSeries Bottom { get; }
    }
}
