/*
 * Exposes three read-only series: ADX, DIPlus and DIMinus, in that order.
 */
namespace dorlaTor.API.Indicators
{
    public interface DirectionalMovementSystem
    {
        IndicatorDataSeries ADX { get; }

        IndicatorDataSeries DIPlus { get; }

        IndicatorDataSeries DIMinus { get; }
    }
}
