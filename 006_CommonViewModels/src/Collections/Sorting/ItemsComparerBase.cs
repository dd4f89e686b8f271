/*
 * Adds a SortOrderChanged notification to the comparer base so that listeners can react when
 * comparison rules change. ItemsRelayComparer delegates comparison of non-null values to a
 * supplied function and exposes raising that notification publicly.
 */
using System;
using Common.Domain.Repositories.Collections.Sorting;

namespace Common.ViewModels.Collections.Sorting
{
    public abstract class ItemsComparerBase<T> : ComparerBase<T>, IItemsComparer<T>
    {
        public event Action SortOrderChanged;

        protected void RaiseSortOrderChanged()
        {
            if (SortOrderChanged != null)
                SortOrderChanged();
        }
    }

    public class ItemsRelayComparer<T> : ItemsComparerBase<T>
    {
        private readonly Func<T, T, int> _compareFunc;

        public ItemsRelayComparer(Func<T, T, int> compareFunc)
        {
            _compareFunc = compareFunc;
        }

        protected override int CompareNotNullValues(T x, T y)
        {
            return _compareFunc(x, y);
        }

        /// <summary>
        /// The new modifier hides the protected base method with a public one. Code holding an
        /// ItemsRelayComparer can therefore announce that the function's ordering changed, while
        /// code using ItemsComparerBase cannot.
        /// </summary>
        public new void RaiseSortOrderChanged()
        {
            base.RaiseSortOrderChanged();
        }
    }
}
