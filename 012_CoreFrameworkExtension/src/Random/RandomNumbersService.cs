/*
 * Supplies random ints, longs and decimals from one System.Random seeded with
 * Environment.TickCount. Every call locks that instance because Random does not support concurrent
 * calls.
 */
using System;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Random
{
    [Serializable]
    [Export(InstanceKind.Single, typeof(IRandomNumbersService))]
    public class RandomNumbersService : IRandomNumbersService
    {
        private readonly global::System.Random _randomizer = new global::System.Random(Environment.TickCount);

        public int GetNumberInclusive(int @from, int to)
        {
            lock (_randomizer)
            {
                // Next excludes its upper bound, so passing to + 1 makes to reachable; (1, 6)
                // yields 1 through 6.
                return _randomizer.Next(@from, to + 1);
            }
        }

        public long GetNumberInclusive(long @from, long to)
        {
            lock (_randomizer)
            {
                var randomDouble = _randomizer.NextDouble();
                // Scales a [0,1) double across the range plus one and truncates the result;
                // checked turns any overflow into OverflowException.
                return checked(@from + (long)(randomDouble * ((double)(to - @from) + 1)));
            }
        }

        public decimal GetNumberInclusive(decimal from, decimal to)
        {
            lock (_randomizer)
            {
                var randomDouble = _randomizer.NextDouble();
                // Scales a [0,1) double across to - from, so the result starts at from.
                return from + (decimal)(randomDouble * (double)(to - from));
            }
        }

        public long GetNumberInclusive()
        {
            // Covers the whole non-negative long range.
            return GetNumberInclusive(0L, long.MaxValue);
        }
    }
}
