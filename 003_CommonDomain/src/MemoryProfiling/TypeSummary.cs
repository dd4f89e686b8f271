/*
 * Immutable count of live tracked objects of one type, with the distinct stack traces they were
 * created with. The two-argument constructor reuses one static empty array.
 */
using System;

namespace Common.Domain.MemoryProfiling
{
    public class TypeSummary
    {
        private static readonly string[] _emptyStackTrace = new string[0];

        public TypeSummary(Type type, int count) : this(type, count, _emptyStackTrace)
        {
        }

        public TypeSummary(Type type, int count, string[] stackTraces)
        {
            Type = type;
            Count = count;
            StackTraces = stackTraces;
        }

        public Type Type { get; }
        public string[] StackTraces { get; }
        public int Count { get; }
    }
}
