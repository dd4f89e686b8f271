using Common.Infrastructure.Persistence;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script3801
    {
        public static void UpdatePositionsAndOrdersOptionToBeOnByDefault(IStorageCollection storageCollection)
        {
            // default means -> display for new charts
            if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento", out var chartSettingsServiceMemento))
            {
                return;
            }

            var options = chartSettingsServiceMemento["Options"];
            if (options == null)
            {
                // no options, so no memento and default values are applied
                return;
            }
            
            // to display trading options by default => 0000000 110000 000 = 384
            var optionsValue = (int)options;
            // 0x180 sets bits 7 and 8 (128 + 256 = 384) and keeps every other option bit.
            var settings = optionsValue | 0x180;
            chartSettingsServiceMemento["Options"] = settings;
        }
    }
}
