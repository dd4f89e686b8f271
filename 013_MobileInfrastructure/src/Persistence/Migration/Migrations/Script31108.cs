/*
 * Converts RecentlyUsedIndicatorsMemento from a plain list of indicator names into an
 * IndicatorParams list of Name and Timestamp entries, replacing the whole storage. Nothing changes
 * when the storage is missing or IndicatorNames is not a List<string>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Infrastructure.Persistence;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31108
    {
        public static void AddTimestampToRecentlyUsedIndicators(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("RecentlyUsedIndicatorsMemento", out var indicatorsStorage))
            {
                return;
            }

            if (!(indicatorsStorage["IndicatorNames"] is List<string> indicatorNames))
            {
                return;
            }

            // The timestamps start at the current UTC tick count and drop by one for each entry.
            // For example, names [A, B, C] with ticks T give A:T, B:T-1, C:T-2. The first name
            // gets the latest time, so list order is kept as recency order.
            var timeStamp = DateTime.UtcNow.Ticks;
            var newStorage = indicatorNames.Select(indicatorName => new DynamicVariantType
                                           {
                                               {"Name", indicatorName},
                                               {"Timestamp", timeStamp--}
                                           })
                                           .ToList();

            storageCollection["RecentlyUsedIndicatorsMemento"] = new DynamicVariantType {{"IndicatorParams", newStorage}};
        }
    }
}
