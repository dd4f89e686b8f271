/*
 * Finds a time frame's localized display name by scanning TimeFramesWithNames for the matching
 * time-frame entry. A time frame absent from the table yields null.
 */
using System.Linq;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;

namespace Common.ViewModels.Timeframes {
    public static class TimeFrameExtensions {
        public static string ToDisplayName(this TimeFrame timeFrame) => TimeFramesWithNames.Dictionary.FirstOrDefault(pair => pair.Key.FramePeriodType == ChartFramePeriodType.TimeFrame && pair.Key.ToTimeFrameOrNull() == timeFrame).Value;
    }
}
