using System;
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;

namespace Mobile.Infrastructure.Chart
{
    public static class ChartFramePeriodExtensions
    {
        public static ChartFramePeriod ToChartFramePeriod(this ChartFramePeriodMemento memento)
        {
            switch (memento.ChartFramePeriodType)
            {
                case ChartFramePeriodType.RenkoFrame:
                    return ChartFramePeriod.FromRenkoHeightValue(memento.ChartFramePeriodValue);
                case ChartFramePeriodType.RangeFrame:
                    return ChartFramePeriod.FromRangeHeightValue(memento.ChartFramePeriodValue);
                case ChartFramePeriodType.TimeFrame:
                    return ChartFramePeriod.FromTimeFrame((TimeFrame)memento.ChartFramePeriodValue);
                case ChartFramePeriodType.TickFrame:
                    return ChartFramePeriod.FromTickBarVolume((TickBarVolume)memento.ChartFramePeriodValue);
                default:
                    throw new InvalidOperationException();
            }
        }

        public static ChartFramePeriodMemento ToMemento(this ChartFramePeriod chartFramePeriod)
        {
            switch (chartFramePeriod)
            {
                case TimeFramePeriod time:
                    return new ChartFramePeriodMemento
                    {
                        ChartFramePeriodType = time.FramePeriodType,
                        ChartFramePeriodValue = (Int32)time.Value
                    };

                case RenkoFramePeriod renko:
                    return new ChartFramePeriodMemento
                    {
                        ChartFramePeriodType = renko.FramePeriodType,
                        ChartFramePeriodValue = renko.Value
                    };

                case RangeFramePeriod range:
                    return new ChartFramePeriodMemento
                    {
                        ChartFramePeriodType = range.FramePeriodType,
                        ChartFramePeriodValue = range.Value
                    };
                case TickFramePeriod tick:
                    return new ChartFramePeriodMemento
                    {
                        ChartFramePeriodType = tick.FramePeriodType,
                        ChartFramePeriodValue = (Int32)tick.Value
                    };
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
