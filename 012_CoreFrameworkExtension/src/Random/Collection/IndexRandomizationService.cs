/*
 * Produces a permutation of 0..n-1. Each slot draws a random index, and when that index is already
 * taken the code walks forward with wraparound to the next free one, recording taken positions in
 * a bool array.
 */
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Random.Collection
{
    [Export(InstanceKind.Single, typeof(IIndexRandomizationService))]
    public class IndexRandomizationService : IIndexRandomizationService
    {
        private readonly IRandomNumbersService _randomNumbersService;

        public IndexRandomizationService(IRandomNumbersService randomNumbersService)
        {
            _randomNumbersService = randomNumbersService;
        }

        public int[] FillRandomIndexes(int collectionLength)
        {
            var randomIndexes = new int[collectionLength];

            // Zero or one element needs no drawing, because the zero-filled array is already the
            // only permutation.
            if (collectionLength <= 1)
            {
                return randomIndexes;
            }

            var usedIndexes = new bool[collectionLength];
            for (var i = 0; i < collectionLength; i++)
            {
                var randomIndex = _randomNumbersService.GetNumberInclusive(0, collectionLength - 1);
                // Collision example: with n=4 and indexes 1 and 3 taken, a draw of 3 wraps to 0,
                // which is free, so 0 is used.
                if (usedIndexes[randomIndex])
                {
                    randomIndex = GetNextFreeIndex(usedIndexes, randomIndex, collectionLength);
                }
                randomIndexes[i] = randomIndex;
                usedIndexes[randomIndex] = true;
            }

            return randomIndexes;
        }

        private static int GetNextFreeIndex(IList<bool> usedIndexes, int index, int collectionLength)
        {
            var firstTriedIndex = index;
            // When slot i is filled, exactly i < n indexes are taken, so a free index always
            // exists and the probe stops before returning to its start.
            do
            {
                index++;
                if (index >= collectionLength)
                {
                    index = 0;
                }
            }
            while (usedIndexes[index] && index != firstTriedIndex);

            return index;
        }
    }
}
