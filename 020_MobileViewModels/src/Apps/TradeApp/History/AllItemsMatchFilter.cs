/*
 * Repository items filter that lets every item through, because MatchesTheFilter returns true for
 * any input.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public class AllItemsMatchFilter<T> : IRepositoryItemsFilter<T>
    {
        public bool MatchesTheFilter(T item)
        {
            return true;
        }

        public event Action Changed;
    }
}
