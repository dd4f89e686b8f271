/*
 * Sets bit 6 of the chart settings Options flags and leaves the other bits as they were. It
 * returns without changes when the storage or its Options value is missing.
 */
using Common.Infrastructure.Persistence;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script3701
    {
        public static void UpdateTargetsOptionToBeOnByDefault(IStorageCollection storageCollection)
        {
            if(!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceMemento))
                return;

            var options = chartSettingsServiceMemento["Options"];
            if (options == null)
            {
                return;
            }

            var optionsValue = (int) options;
            // For example, Options 3 becomes 3 | 64 = 67; a value with the bit already set is
            // unchanged.
            chartSettingsServiceMemento["Options"] = optionsValue | (1 << 6);
        }
    }
}
