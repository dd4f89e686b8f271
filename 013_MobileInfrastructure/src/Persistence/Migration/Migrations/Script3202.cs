/*
 * Fills in default levels for every drawing in AllDrawingsMemento whose Type contains
 * "FibonacciRetracementMemento" and whose Levels list is missing or empty. Each drawing gets one
 * entry per value in _levels, 18 in all, each with IsDisplayed true. Drawings that already have
 * levels are left as they are. Unlike Script31002, these entries get no InstanceId.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Persistence;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script3202
    {
        /// <summary>
        /// These values are written as Percentage in this order, so the array order becomes the
        /// level order in the drawing.
        /// </summary>
        private static readonly double[] _levels = {
            0,
            .114,
            .236,
            .382,
            .50,
            .618,
            .707,
            .764,
            .886,
            1.00,
            1.128,
            1.236,
            1.27,
            1.382,
            1.5,
            1.618,
            1.764,
            2.618
        };

        public static void AddLevelsForFibonacciRetracement(IStorageCollection storageCollection)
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
                var type = drawing["Type"];
                // A missing Type skips the drawing; otherwise it must be a string containing the
                // type text.
                if (type is null || !((string) type).Contains("FibonacciRetracementMemento"))
                {
                    continue;
                }

                var levels = drawing.GetEnumerableProperty("Levels");
                // Only a missing or empty list is replaced, so running this again after it has
                // filled the levels changes nothing.
                if (levels is null || !levels.Any())
                {
                    drawing["Levels"] = GenerateLevels();
                }
            }
        }

        private static List<DynamicVariantType> GenerateLevels()
        {
            return _levels.Select(level => new DynamicVariantType
                          {
                              {"IsDisplayed", true},
                              {"Percentage", level}
                          })
                          .ToList();
        }
    }
}
