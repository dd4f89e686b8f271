/*
 * Sets bit 9 of the chart settings Options flags and leaves the other bits as they were. It
 * returns without changes when the storage or its Options value is missing.
 */
using Common.Infrastructure.Persistence;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31105
    {
        public static void TurnOnIndicatorTitles(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceMemento))
            {
                return;
            }

            var options = chartSettingsServiceMemento["Options"];
            if (options is null)
            {
                return;
            }

            // For example, Options 64 becomes 64 | 512 = 576; a value with the bit already set is
            // unchanged.
            chartSettingsServiceMemento["Options"] = (int) options | (1 << 9);
        }
    }
    }
