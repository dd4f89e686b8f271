/*
 * Item predicate with a Changed event, signalling that match results may now differ.
 */
using System;

namespace Common.Domain.Repositories.Collections.Filtering
{
    public interface IRepositoryItemsFilter<in T>
    {
        bool MatchesTheFilter(T item);

        event Action Changed;
    }
}
