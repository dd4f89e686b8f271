using System;
using System.Collections.Generic;

namespace Common.ViewModels.Collections.Sorting
{
    public interface IItemsComparer<in T> : IComparer<T>
    {
        /// <summary>
        /// Raised when the ordering rule changes, so sorted collections can re-sort.
        /// </summary>
        event Action SortOrderChanged;
    }
}
