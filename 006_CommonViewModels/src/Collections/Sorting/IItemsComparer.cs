using System.Collections.Generic;

namespace Common.ViewModels.Collections.Sorting
{
    /// <summary>
    /// Orders the items of a sorted view model collection.
    /// </summary>
    public interface IItemsComparer<in T> : IComparer<T>
    {
    }
}
