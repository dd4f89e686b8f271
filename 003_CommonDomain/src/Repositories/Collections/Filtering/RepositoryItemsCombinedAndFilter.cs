/*
 * Combines several filters with logical AND: an item matches only if every inner filter accepts
 * it. Filters are checked in order and checking stops at the first rejection. With no inner
 * filters, every item matches.
 */
using System;
using System.Linq;

namespace Common.Domain.Repositories.Collections.Filtering
{
    public class RepositoryItemsCombinedAndFilter<T> : IRepositoryItemsFilter<T>
    {
        private readonly IRepositoryItemsFilter<T>[] _innerFilters;

        public RepositoryItemsCombinedAndFilter(params IRepositoryItemsFilter<T>[] innerFilters)
        {
            _innerFilters = innerFilters;
        }

        public bool MatchesTheFilter(T item)
        {
            return _innerFilters.All(filter => filter.MatchesTheFilter(item));
        }

        /// <summary>
        /// No handlers are stored here; each one is attached to every inner filter, so a change in
        /// any inner filter raises it, and removing it detaches it from all of them.
        /// </summary>
        public event Action Changed
        {
            add
            {
                foreach (var innerFilter in _innerFilters)
                {
                    innerFilter.Changed += value;
                }
            }
            remove
            {
                foreach (var innerFilter in _innerFilters)
                {
                    innerFilter.Changed -= value;
                }
            }
        }
    }
}
