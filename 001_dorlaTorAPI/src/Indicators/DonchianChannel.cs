/*
 * Exposes three read-only series, Top, Middle and Bottom, for the channel.
 */
namespace dorlaTor.API.Indicators
{
    public interface DonchianChannel
    {
        IndicatorDataSeries Top { get; }

        IndicatorDataSeries Middle { get; }

        IndicatorDataSeries Bottom { get; }
    }
}
