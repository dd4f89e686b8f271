/*
 * Converts between bar indexes and bar open times beyond the loaded data by using one bar step.
 * The step is the average spacing of the adapter's open times, or a value from the chart period
 * when no average exists. GetBarIndex divides a time distance by the step and adds the start
 * index. GetBarOpenTime multiplies an index distance back into time. Both clamp their results to
 * the ExtrapolationConst sentinel indexes and times.
 */
using System;
using Common.Domain.ChartFrames;

namespace Common.Domain.TrendBars.ExtrapolationBars
{
    public class AverageExtrapolationBarsService : IBarsExtrapolationService
    {
        private readonly IOpenTimeAdapter _openTimes;
        public AverageExtrapolationBarsService(IOpenTimeAdapter openTimes)
        {
            _openTimes = openTimes;
        }

        private ChartFramePeriod FramePeriod
        {
            get { return _openTimes.ChartFramePeriod; }
        }

        /// <summary>
        /// Example: an average spacing of one minute, a search time ten minutes after startDateUtc
        /// and startBarIndex 100 give 100 + 10 = 110; the tick division truncates toward zero, so a
        /// partial bar does not count.
        /// </summary>
        public Int32 GetBarIndex(DateTime searchBarDate, int startBarIndex, System.DateTime startDateUtc)
        {
            // Times outside the supported range map to the fixed sentinel indexes MinBarIndex and
            // MaxBarIndex.
            if (searchBarDate <= ExtrapolationConst.MinBarOpenTime)
            {
                return ExtrapolationConst.MinBarIndex;
            }

            if (searchBarDate >= ExtrapolationConst.MaxBarOpenTime)
            {
                return ExtrapolationConst.MaxBarIndex;
            }

            var diff = searchBarDate - startDateUtc;
            var afterAppAverageBarSpan = diff.Ticks;
            var beforeAppAverageBarSpan = AverageTimeDifferenceInMilliseconds();
            // With no average (fewer than three loaded times) the bar count comes from the frame
            // period instead; checked below makes a long overflow in the sum throw rather than
            // wrap.
            var averageBarSpan = beforeAppAverageBarSpan != TimeSpan.Zero
                                     ? afterAppAverageBarSpan/beforeAppAverageBarSpan.Ticks
                                     : FramePeriod.GetBarCount(diff);
            checked
            {
                var barIndex = startBarIndex + averageBarSpan;
                if (barIndex >= ExtrapolationConst.MaxBarIndex)
                {
                    return ExtrapolationConst.MaxBarIndex;
                }
                if (barIndex <= ExtrapolationConst.MinBarIndex)
                {
                    return ExtrapolationConst.MinBarIndex;
                }
                return (Int32) barIndex;
            }
        }

        public DateTime GetBarOpenTime(Int32 searchBarIndex, Int32 startBarIndex, System.DateTime startDateUtc)
        {
            var timeSpan = AverageTimeDifferenceInMilliseconds();
            // The step is counted in ticks. It is the average spacing, or 10,000,000 ticks (one
            // second) when no average exists; a time-frame period replaces both with its own bar
            // length.
            var barCountBeforeStop = timeSpan == TimeSpan.Zero ? 10000000 : timeSpan.Ticks;
            if (FramePeriod.FramePeriodType == ChartFramePeriodType.TimeFrame)
            {
                // Example: a 5-minute frame gives 5 × 10,000,000 × 60 = 3,000,000,000 ticks per
                // bar.
                barCountBeforeStop = checked(FramePeriod.ToTimeFramePeriod().GetLengthInMinutes()*10000000L*60);
            }
            // These count how many steps fit between startDateUtc and each boundary time; an index
            // beyond either count is clamped to that boundary time, so returned times stay inside
            // the extrapolation range.
            var maxBarCount = (ExtrapolationConst.MaxBarOpenTime - startDateUtc).Ticks/barCountBeforeStop;
            var minBarCount = (ExtrapolationConst.MinBarOpenTime - startDateUtc).Ticks/barCountBeforeStop;
            checked
            {
                if (searchBarIndex <= ExtrapolationConst.MinBarIndex
                    || searchBarIndex < minBarCount + startBarIndex)
                {
                    return ExtrapolationConst.MinBarOpenTime;
                }

                if (searchBarIndex >= ExtrapolationConst.MaxBarIndex
                    || searchBarIndex > maxBarCount + startBarIndex)
                {
                    return ExtrapolationConst.MaxBarOpenTime;
                }

                var diff = searchBarIndex - startBarIndex;
                // Example: with the 5-minute step, an index three past startBarIndex gives
                // startDateUtc plus 15 minutes.
                var barTime = TimeSpan.FromTicks(barCountBeforeStop*diff);
                return startDateUtc + barTime;
            }
        }

        /// <summary>
        /// Mean spacing is (last open time − first open time) ÷ RecordCount, so 4 records spanning
        /// 3 minutes give 45 seconds; fewer than three records return TimeSpan.Zero, which callers
        /// treat as "no average".
        /// </summary>
        private TimeSpan AverageTimeDifferenceInMilliseconds()
        {
            var bars = _openTimes;
            if (bars.RecordCount < 3)
            {
                return TimeSpan.Zero;
            }
            var totalMillisecs = (bars.GetDateTimeByIndex(bars.RecordCount - 1) - bars.GetDateTimeByIndex(0)).TotalMilliseconds;
            return TimeSpan.FromMilliseconds(totalMillisecs/bars.RecordCount);
        }
    }
}
