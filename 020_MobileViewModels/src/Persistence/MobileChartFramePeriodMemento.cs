/*
 * Stores a chart frame period in flat form: a type selector names which of the four value fields
 * is live. A new instance means a one-minute time frame.
 */
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;

namespace Mobile.ViewModels.Persistence
{
    public class MobileChartFramePeriodMemento
    {
        /// <summary>
        /// The fields not in use still get values, so heights start at 1 rather than 0. Switching
        /// type with no saved height therefore gives a height of 1.
        /// </summary>
        public MobileChartFramePeriodMemento()
        {
            ChartFramePeriodType = ChartFramePeriodType.TimeFrame;
            TimeFrame = TimeFrame.Minute;
            TickBarVolume = TickBarVolume.T1;
            RenkoHeight = 1;
            RangeHeight = 1;
        }

        public TimeFrame TimeFrame { get; set; }

        public TickBarVolume TickBarVolume { get; set; }

        public ChartFramePeriodType ChartFramePeriodType { get; set; }

        public int RenkoHeight { get; set; }

        public int RangeHeight { get; set; }
    }
}
