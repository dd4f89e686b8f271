/*
 * Builds filtered views over source items; the updatable variant requires items implementing
 * INotifyUpdated, which the plain variant does not.
 */
using Common.Domain.Equality;

namespace Common.Domain.Repositories.Collections.Filtering
{
    public interface IFilteredRepositoryItemsCollectionFactory
    {
        IFilteredRepositoryItemsCollection<T> Create<T>(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter);

        IFilteredRepositoryItemsCollection<T> CreateUpdatable<T>(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter) where T : INotifyUpdated;
    }
}
