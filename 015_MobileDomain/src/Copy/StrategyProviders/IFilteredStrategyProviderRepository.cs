/*
 * Extends the repository base with paging state, a CanLoadMore flag with its change event, and an
 * event raised when sorting is applied.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IFilteredStrategyProviderRepository : IStrategyProviderRepositoryBase
    {
        bool CanLoadMore { get; }
        event Action CanLoadMoreChanged;
        
        event Action SortingApplied;
    }
}
