/*
 * Persists only the Levels array of the collection memento.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
    public class FibonacciLevelCollectionMementoMap : ClassMap<FibonacciLevelCollectionMemento>
    {
        public FibonacciLevelCollectionMementoMap()
        {
            MapAsCollection("Levels", m => m.Levels, (m, value) => m.Levels = value);
        }
    }
}
