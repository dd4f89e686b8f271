/*
 * Creates filtered views of a source collection and passes each view the injected collection
 * factory for its inner storage. Create returns a view that follows the source's adds, removes and
 * clears and the filter's changes. CreateUpdatable returns one that also refreshes when any item
 * raises its own Updated notification.
 */
using Core.Container.Attributes;

namespace Common.Domain.Repositories.Collections.Filtering
{
    [Export(InstanceKind.Single, typeof(IFilteredRepositoryItemsCollectionFactory))]
    public class FilteredRepositoryItemsCollectionFactory : IFilteredRepositoryItemsCollectionFactory
    {
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;

        public FilteredRepositoryItemsCollectionFactory(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
        }

        public IFilteredRepositoryItemsCollection<T> Create<T>(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter)
        {
            return new FilteredRepositoryItemsCollection<T>(sourceItems, filter, _repositoryItemsCollectionFactory);
        }

        public IFilteredRepositoryItemsCollection<T> CreateUpdatable<T>(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter) where T : Equality.INotifyUpdated
        {
            return new UpdatableFilteredRepositoryItemsCollection<T>(sourceItems, filter, _repositoryItemsCollectionFactory);
        }
    }
}
