using Common.Infrastructure.Persistence;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31104
    {
        public static void ExtractMobileChartFramePeriodMemento(IStorageCollection storageCollection)
        {
            // The storage is left untouched when no chart settings memento exists.
            if(!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceMemento))
                return;

            // The frame period memento that the previous migration put inside the chart settings
            // becomes a storage of its own. Only a missing one gets the Minute5 default period values.
            var chartFramePeriodData = chartSettingsServiceMemento["MobileChartFramePeriodMemento"] as DynamicVariantType ??
                                  new DynamicVariantType
                                  {
                                      {"TimeFrame", (int) Common.Domain.TrendBars.TimeFrame.Minute5},
                                      {"TickBarVolume", 1},
                                      {"ChartFramePeriodType", 0},
                                      {"RenkoHeight", 1},
                                      {"RangeHeight", 1}
                                  };

            storageCollection["MobileChartFramePeriodMemento"] = chartFramePeriodData;
        }
    }
    }
