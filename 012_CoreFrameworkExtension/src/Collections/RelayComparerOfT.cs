using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Collections
{
    /// <summary>
    /// Adapts a Comparison delegate to the generic IComparer interface.
    /// </summary>
    public class RelayComparer<T> : IComparer<T>
    {
        private readonly Comparison<T> _compareFunction;

        public RelayComparer(Comparison<T> compareFunction)
        {
            _compareFunction = compareFunction;
        }

        public int Compare(T x, T y)
        {
            return _compareFunction(x, y);
        }
    }
}
