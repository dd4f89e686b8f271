/*
 * Creates a level list seeded from the default provider, mapping Value to Percentage and IsEnabled
 * to IsDisplayed.
 */
using Common.Domain.ChartObjects;
using Common.Domain.Persistence;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
    public class FibonacciLevelCollectionMemento : IRootMemento
    {
        public FibonacciLevelCollectionMemento()
        {
            // Each new level memento receives a fresh Guid from its own initializer. A mapped
            // setter can later replace the whole array.
            Levels = FibonacciDefaultLevelsProvider.Levels.SelectArray(level => new FibonacciLevelMemento { Percentage = level.Value, IsDisplayed = level.IsEnabled });
        }

        public FibonacciLevelMemento[] Levels { get; set; }
    }
}
