/*
 * Builds joint collections over any number of source collections and supplies each one with the
 * injected collection factory for its merged storage. The returned collection disposes its
 * disposable sources when it is itself disposed, so callers hand over ownership of them.
 */
using Core.Container.Attributes;

namespace Common.Domain.Repositories.Collections.Joint
{
    [Export(InstanceKind.Single, typeof(IJointRepositoryItemsCollectionFactory))]
    public class JointRepositoryItemsCollectionFactory : IJointRepositoryItemsCollectionFactory
    {
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;

        public JointRepositoryItemsCollectionFactory(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
        }

        public IJointRepositoryItemsCollection<T> Create<T>(params IRepositoryItems<T>[] itemsCollections)
        {
            return new JointRepositoryItemsCollection<T>(_repositoryItemsCollectionFactory, itemsCollections);
        }
    }
}
