/*
 * Adapts a Comparison<object> delegate to the non-generic IComparer, so any API that sorts with an
 * IComparer runs the supplied function for each comparison.
 */
using System;
using System.Collections;

namespace Core.Framework.Extension.Collections
{
    public class RelayComparer : IComparer
    {
        private readonly Comparison<object> _compareFunction;

        public RelayComparer(Comparison<object> compareFunction)
        {
            _compareFunction = compareFunction;
        }

        public int Compare(object x, object y)
        {
            return _compareFunction(x, y);
        }
    }
}
