/*
 * Wraps a predicate as a repository filter. When state that the predicate reads changes, the owner
 * calls RaiseFilterChanged so listeners such as a filtered collection can re-evaluate.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Repositories.Collections.Filtering
{
    public class RepositoryItemsRelayFilter<T> : IRepositoryItemsFilter<T>
    {
        private readonly Predicate<T> _filterPredicate;

        public RepositoryItemsRelayFilter(Predicate<T> filterPredicate)
        {
            _filterPredicate = filterPredicate;
        }

        public bool MatchesTheFilter(T item)
        {
            return _filterPredicate(item);
        }

        public event Action Changed;

        public void RaiseFilterChanged()
        {
            Changed.Raise();
        }
    }
}
