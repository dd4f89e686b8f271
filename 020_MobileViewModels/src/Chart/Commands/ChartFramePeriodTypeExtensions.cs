/*
 * Maps a chart frame period type to the period selector tab that shows it. Time frames go to the
 * Standard tab, and tick, renko and range frames go to their matching tabs.
 */
using System;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.ViewModels.Chart.Commands
{
    public static class ChartFramePeriodTypeExtensions
    {
        public static PeriodSelectorTabKind ToTabKind(this ChartFramePeriodType chartFramePeriodType)
        {
            switch (chartFramePeriodType)
            {
                case ChartFramePeriodType.TimeFrame:
                    return PeriodSelectorTabKind.Standard;
                case ChartFramePeriodType.TickFrame:
                    return PeriodSelectorTabKind.Tick;
                case ChartFramePeriodType.RenkoFrame:
                    return PeriodSelectorTabKind.Renko;
                case ChartFramePeriodType.RangeFrame:
                    return PeriodSelectorTabKind.Range;
                // Any other value, including an integer cast to the enum, throws. A new period
                // type needs its own case here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(chartFramePeriodType), chartFramePeriodType, null);
            }
        }
    }
}
