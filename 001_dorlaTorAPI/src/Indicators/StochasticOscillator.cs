/*
 * Exposes two read-only series, PercentK and PercentD, and nothing more.
 */
namespace dorlaTor.API.Indicators
{
    public interface StochasticOscillator
    {
        IndicatorDataSeries PercentK { get; }

        IndicatorDataSeries PercentD { get; }
    }
}
