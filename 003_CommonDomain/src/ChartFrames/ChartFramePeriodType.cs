/*
 * Kinds of chart frame period: by time, tick count, renko or range.
 */
namespace Common.Domain.ChartFrames
{
    public enum ChartFramePeriodType
    {
        TimeFrame,
        TickFrame,
        RenkoFrame,
        RangeFrame
    }
}
