/*
 * Counts how many times each value has been passed in, keyed by the dictionary's equality for T,
 * and returns the new count.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class InstanceCounter<T>
    {
        public uint Count(T instance)
        {
            // checked makes the count throw OverflowException past uint.MaxValue instead of
            // wrapping to 0.
            var count = checked(_counterByHashCode.GetOrCreateItem(instance) + 1);
            _counterByHashCode[instance] = count;
            return count;
        }

        private readonly Dictionary<T, uint> _counterByHashCode = new Dictionary<T, uint>();
    }
}
