/*
 * Builds, once in the static constructor, a shared table mapping chart periods to display names.
 * It covers time frames, tick-bar volumes, renko heights and range heights. Time frame names come
 * from the localized MobileStrings resources, while tick and pip names are formatted from fixed
 * English patterns. ToDisplayName reads the time-frame entries of this table.
 */
using System.Collections.Generic;
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Timeframes {
    public static class TimeFramesWithNames {
        public static Dictionary<ChartFramePeriod, string> Dictionary {
            get;
        }
        static TimeFramesWithNames() {
            Dictionary = new Dictionary<ChartFramePeriod, string>()
            {
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute), MobileStrings.Chart_1Minute },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute2), MobileStrings.Chart_2Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute3), MobileStrings.Chart_3Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute4), MobileStrings.Chart_4Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute5), MobileStrings.Chart_5Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute6), MobileStrings.Chart_6Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute7), MobileStrings.Chart_7Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute8), MobileStrings.Chart_8Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute9), MobileStrings.Chart_9Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute10), MobileStrings.Chart_10Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute15), MobileStrings.Chart_15Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute20), MobileStrings.Chart_20Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute30), MobileStrings.Chart_30Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Minute45), MobileStrings.Chart_45Minutes },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Hour), MobileStrings.Chart_1Hour },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Hour2), MobileStrings.Chart_2Hours },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Hour3), MobileStrings.Chart_3Hours },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Hour4), MobileStrings.Chart_4Hours },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Hour6), MobileStrings.Chart_6Hours },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Hour8), MobileStrings.Chart_8Hours },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Hour12), MobileStrings.Chart_12Hours },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Daily), MobileStrings.Chart_Daily },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Day2), MobileStrings.Chart_2Days },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Day3), MobileStrings.Chart_3Days },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Weekly), MobileStrings.Chart_Weekly },
                { ChartFramePeriod.FromTimeFrame(TimeFrame.Monthly), MobileStrings.Chart_Monthly }
            };

            // Adds every TickBarVolume enum member, named after its integer value. A member with
            // value 1 becomes "1 tick", and one with value 100 becomes "100 ticks". Dictionary.Add
            // throws on a duplicate key, which would fail type initialization.
            foreach (var tickBarVolume in EnumExtensions.GetValues<TickBarVolume>()) {
                Dictionary.Add(ChartFramePeriod.FromTickBarVolume(tickBarVolume), GetString((int)tickBarVolume, "1 tick", "{0} ticks"));
            }

            // Renko heights: 1 becomes "1 pip" and 25 becomes "25 pips".
            foreach (var value in new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 15, 20, 25, 30, 35, 40, 45, 50, 100 }) {
                Dictionary.Add(ChartFramePeriod.FromRenkoHeightValue(value), GetString(value, "1 pip", "{0} pips"));
            }

            // Range heights reuse the pip wording, and values such as 1 and 100 also appear in the
            // renko list. Add succeeds only because FromRangeHeightValue and FromRenkoHeightValue
            // yield distinct keys.
            foreach (var value in new[] { 1, 2, 3, 4, 5, 8, 10, 20, 30, 50, 80, 100, 150, 200, 300, 500, 800, 1000, 2000, 5000, 7500, 10000 }) {
                Dictionary.Add(ChartFramePeriod.FromRangeHeightValue(value), GetString(value, "1 pip", "{0} pips"));
            }
        }
        
        /// <summary>
        /// Exactly 1 gets the singular text; every other value is placed into the plural pattern,
        /// so 10000 becomes "10000 pips".
        /// </summary>
        private static string GetString(int value, string stringForOne, string formatStringForMany) => 
            value == 1 ? stringForOne : string.Format(formatStringForMany, value);
    }
}
