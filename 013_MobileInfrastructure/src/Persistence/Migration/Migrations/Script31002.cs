/*
 * For every drawing in AllDrawingsMemento whose Type contains "FibonacciRetracementMemento",
 * rebuilds a non-empty Levels list. Each level keeps its IsDisplayed and Percentage values and
 * gains a new InstanceId Guid. Any other keys a level held are dropped. The method returns without
 * changes when the storage or its Drawings list is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Persistence;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script31002
    {
        private static string _percentagePropertyName = "Percentage";
        private static string _isDisplayedPropertyName = "IsDisplayed";

        public static void AddLevelIdsForFibonacciRetracement(IStorageCollection storageCollection)
        {
            if (!storageCollection.TryGetStorage("AllDrawingsMemento", out var mementoStorage))
            {
                return;
            }

            var drawings = mementoStorage.GetEnumerableProperty("Drawings");
            if (drawings is null)
            {
                return;
            }

            foreach (var drawing in drawings)
            {
                // Matching is by substring, so any type name containing the text counts. A missing
                // Type skips the drawing, and a present Type is cast to string.
                if (!(drawing["Type"] is object type) || !((string) type).Contains("FibonacciRetracementMemento"))
                {
                    continue;
                }

                // The levels are copied into an array before the drawing's Levels entry is
                // replaced. A missing or empty list is left untouched.
                var levels = drawing.GetEnumerableProperty("Levels")?.ToArray();
                if (levels != null && levels.Any())
                {
                    drawing["Levels"] = GenerateLevels(levels);
                }
            }
        }

        private static List<DynamicVariantType> GenerateLevels(IEnumerable<DynamicVariantType> levels)
        {
            // Guid.NewGuid is called per level, so every level gets a distinct id and running this
            // again gives different ids.
            return levels.Select(level => new DynamicVariantType
                         {
                             {_isDisplayedPropertyName, level[_isDisplayedPropertyName]},
                             {_percentagePropertyName, level[_percentagePropertyName]},
                             {"InstanceId", Guid.NewGuid()},
                         })
                         .ToList();
        }
    }
}
