/*
 * Builds converted collections, passing every one the shared factory for its internal result
 * collection.
 */
using Core.Container.Attributes;

namespace Common.Domain.Repositories.Collections.Converting
{
    [Export(InstanceKind.Single, typeof(IConvertedRepositoryItemsCollectionFactory))]
    public class ConvertedRepositoryItemsCollectionFactory : IConvertedRepositoryItemsCollectionFactory
    {
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;

        public ConvertedRepositoryItemsCollectionFactory(IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
        }

        /// <summary>
        /// Each call returns a new live view that follows the source until the caller disposes it.
        /// </summary>
        public IDisposableRepositoryItems<TResult> Create<TSource, TResult>(IRepositoryItems<TSource> sourceRepositoryItems, IRepositoryItemsConverter<TSource, TResult> repositoryItemsConverter)
        {
            return new ConvertedRepositoryItemsCollection<TSource, TResult>(sourceRepositoryItems, repositoryItemsConverter, _repositoryItemsCollectionFactory);
        }
    }
}
