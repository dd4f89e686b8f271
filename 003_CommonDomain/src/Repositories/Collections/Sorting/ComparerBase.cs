/*
 * Comparer base that settles identical references and nulls, ordering null before any value, and
 * passes only non-null, non-identical arguments to CompareNotNullValues.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections.Sorting
{
    public abstract class ComparerBase<T> : IComparer<T>
    {
        protected abstract int CompareNotNullValues(T x, T y);

        public int Compare(T x, T y)
        {
            if ((object)x == (object)y)
                return 0;
            if ((object)x == null)
                return -1;
            if ((object)y == null)
                return 1;
            return CompareNotNullValues(x, y);
        }
    }
}
