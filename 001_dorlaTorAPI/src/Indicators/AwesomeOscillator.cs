/*
 * Exposes the indicator's output as one read-only series named Result.
 */
namespace dorlaTor.API.Indicators
{
    public interface AwesomeOscillator
    {
        IndicatorDataSeries Result { get; }
    }
}
