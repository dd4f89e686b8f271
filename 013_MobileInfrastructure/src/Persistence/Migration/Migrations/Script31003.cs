/*
 * Adds a nested MobileChartFramePeriodMemento inside ChartSettingsServiceMemento. It carries the
 * stored TimeFrame, or Minute5 when none is stored, plus fixed values for tick-bar volume, period
 * type and Renko and range heights. Any nested entry already there is overwritten, and nothing
 * happens when the chart settings storage is missing.
 */
using Common.Domain.TrendBars;
using Common.Infrastructure.Persistence;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31003
    {
        public static void UpdateChartSettingsServiceMemento(IStorageCollection storageCollection)
        {
            if(!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceMemento))
                return;

            // A null TimeFrame falls back to Minute5; a stored value is unboxed as TimeFrame.
            var timeFrame = chartSettingsServiceMemento["TimeFrame"] is object tf ? (TimeFrame) tf : TimeFrame.Minute5;

            // TimeFrame is written as an int, so the nested entry holds only plain numbers.
            chartSettingsServiceMemento["MobileChartFramePeriodMemento"] = new DynamicVariantType
                                                                           {
                                                                               {"TimeFrame", (int) timeFrame},
                                                                               {"TickBarVolume", 1},
                                                                               {"ChartFramePeriodType", 0},
                                                                               {"RenkoHeight", 1},
                                                                               {"RangeHeight", 1}
                                                                           };
        }
    }
    }
