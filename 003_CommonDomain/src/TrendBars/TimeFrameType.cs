/*
 * Groups timeframes into minute, hour, day and larger categories.
 */
namespace Common.Domain.TrendBars
{
    public enum TimeFrameType
    {
        MinutesTimeFrame,
        HoursTimeFrame,
        DaysTimeFrame,
        LargeTimeFrame
    }
}
