/*
 * Exposes three read-only series: the Main line, plus Top and Bottom.
 */
namespace dorlaTor.API.Indicators
{
    public interface BollingerBands
    {
        IndicatorDataSeries Main { get; }

        IndicatorDataSeries Top { get; }

        IndicatorDataSeries Bottom { get; }
    }
}
