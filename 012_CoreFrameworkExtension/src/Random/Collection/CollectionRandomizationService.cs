/*
 * Shuffles an array by asking IIndexRandomizationService for a permutation of target positions,
 * then copying each source element into its assigned slot of a new array, so the source is never
 * modified.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Random.Collection
{
    [Export(InstanceKind.Single, typeof(ICollectionRandomizationService))]
    public class CollectionRandomizationService : ICollectionRandomizationService
    {
        private readonly IIndexRandomizationService _indexRandomizationService;

        public CollectionRandomizationService(IIndexRandomizationService indexRandomizationService)
        {
            _indexRandomizationService = indexRandomizationService;
        }

        public T[] ShuffleArray<T>(T[] sourceArray)
        {
            // A single element is copied directly without requesting indexes, and an empty array
            // passes through to give an empty result.
            if (sourceArray.Length == 1) return sourceArray.ToArray();

            var randomIndexes = _indexRandomizationService.FillRandomIndexes(sourceArray.Length);

            return RemapValues(sourceArray, randomIndexes);
        }

        private static T[] RemapValues<T>(IList<T> sourceArray, IList<int> randomIndexes)
        {
            var result = new T[sourceArray.Count];

            for (var i = 0; i < randomIndexes.Count; i++)
            {
                // Element i goes to position randomIndexes[i]: with source {a,b,c} and indexes
                // {2,0,1}, the result is {b,c,a}.
                result[randomIndexes[i]] = sourceArray[i];
            }

            return result;
        }
    }
}
