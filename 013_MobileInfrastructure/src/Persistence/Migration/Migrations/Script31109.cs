/*
 * For three chart mementos, writes a per-pellaro storage that holds the old storage under
 * DefaultItem. A target whose Items dictionary is non-empty is left alone. The old storages stay
 * under their old names. A missing old storage leaves its target unchanged.
 */
using System.Collections.Generic;
using Common.Infrastructure.Persistence;
using Core.Framework.Extension.Extensions;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31109
    {
        /// <summary>
        /// Wraps each listed old memento as the DefaultItem of its per-pellaro counterpart.
        /// </summary>
        public static void MigrateChartParametersToPerPellaroParameters(IStorageCollection storageCollection)
        {
            // Each key is a source storage name and each value the target name. The pairs are
            // independent, so the order they are processed in does not change the result.
            var namesOfMigratedObjects
                = new Dictionary<string, string>
                  {
                      ["ChartSettingsServiceMemento"]        = "ChartSettingsServicePerPellaroMemento",
                      ["MobileChartFramePeriodMemento"]      = "MobileChartFramePeriodPerPellaroMemento",
                      ["RecentlyUsedIndicatorsMemento"]      = "RecentlyUsedIndicatorsPerPellaroMemento"
                  };

            foreach (var (oldMementoName, perPellaroMementoName) in namesOfMigratedObjects)
            {
                MigrateOneMemento(storageCollection, oldMementoName, perPellaroMementoName);
            }
        }

        private static void MigrateOneMemento(IStorageCollection storageCollection, string oldMementoName,
                                              string perPellaroMementoName)
        {
            // A per-pellaro memento that already holds items is never overwritten, so a rerun keeps
            // the data stored there.
            if (storageCollection.TryGetStorage(perPellaroMementoName, out var perPellaroMementoStorage)
                && (perPellaroMementoStorage["Items"] as Dictionary<long, IObjectStorage>)?.Count > 0)
            {
                return;
            }

            // A target without Items, with another Items type, or with an empty Items dictionary
            // is replaced outright once the source exists, and any other keys it had are lost.
            if (!storageCollection.TryGetStorage(oldMementoName, out var oldMementoStorage))
            {
                return;
            }

            // Only DefaultItem is set on the new storage; it has no Items entry.
            var newMementoStorage = new DynamicVariantType {{"DefaultItem", oldMementoStorage}};
            
            storageCollection[perPellaroMementoName] = newMementoStorage;
        }
    }
}
