/*
 * The analytics string for a chart frame period is exactly its ToShortName result, so the two
 * always match.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.Extensions
{
    using Common.Domain.ChartFrames;

    public static class TimeFrameAnalyticExtensions
    {
        public static string ToAnalyticString(this ChartFramePeriod chartFramePeriod)
        {
            return chartFramePeriod.ToShortName();
        }
    }
}
