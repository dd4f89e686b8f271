/*
 * Orders entries of the period sheet. Entries that carry no chart frame period, such as the
 * footer, sort after entries that do. Periods of different kinds are ordered by their
 * FramePeriodType value, and periods of the same kind by their value.
 */
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;
using Common.ViewModels.Collections.Sorting;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [Export(InstanceKind.Single, typeof(IChartFramePeriodItemComparer))]
    public sealed class ChartFramePeriodItemComparer : IChartFramePeriodItemComparer
    {
        #region Implementation of IComparer<in IChartFramePeriodViewModelBase>

        public int Compare(IChartFramePeriodViewModelBase x, IChartFramePeriodViewModelBase y)
        {
            // x is checked before y, so an x without a period always compares as greater and goes
            // after y.
            if (!(x is IViewModelWithChartFramePeriod))
            {
                return 1;
            }

            if (!(y is IViewModelWithChartFramePeriod))
            {
                return -1;
            }

            var xPeriod = ((IViewModelWithChartFramePeriod)x).ChartFramePeriod;
            var yPeriod = ((IViewModelWithChartFramePeriod)y).ChartFramePeriod;

            // Different kinds are grouped by the enum's order, so every period of one kind sorts
            // ahead of every period of a later kind.
            if (xPeriod.FramePeriodType != yPeriod.FramePeriodType)
            {
                return xPeriod.FramePeriodType.CompareTo(yPeriod.FramePeriodType);
            }

            // Time frames are compared by their length in minutes, and tick, range and Renko
            // frames by their own values; any other kind compares as equal.
            return xPeriod.FramePeriodType switch
            {
                ChartFramePeriodType.TimeFrame => ((TimeFramePeriod)xPeriod).Value.CompareByMinutesTo(((TimeFramePeriod)yPeriod).Value),
                ChartFramePeriodType.TickFrame => ((TickFramePeriod)xPeriod).Value.CompareTo(((TickFramePeriod)yPeriod).Value),
                ChartFramePeriodType.RangeFrame => ((RangeFramePeriod)xPeriod).Value.CompareTo(((RangeFramePeriod)yPeriod).Value),
                ChartFramePeriodType.RenkoFrame => ((RenkoFramePeriod)xPeriod).Value.CompareTo(((RenkoFramePeriod)yPeriod).Value),
                _ => 0
            };
        }

        #endregion
    }
}
