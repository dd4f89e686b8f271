/*
 * Singleton factory that creates a currency-filtered symbol repository per request, reusing one
 * injected lazy light symbol repository and collection factory for all of them.
 */
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;

namespace Mobile.Domain.Symbols.AffectedSymbols
{
    [Export(InstanceKind.Single, typeof(IAffectedSymbolRepositoryFactory))]
    public class AffectedSymbolRepositoryFactory : IAffectedSymbolRepositoryFactory
    {
        private readonly ILazyLightSymbolRepository _lightSymbolRepository;
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;

        public AffectedSymbolRepositoryFactory(ILazyLightSymbolRepository lightSymbolRepository, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _lightSymbolRepository = lightSymbolRepository;
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
        }

        public IAffectedSymbolRepository Create(string currency)
        {
            // A new repository is built on each call, even for a repeated currency; each one must
            // be disposed to release its filtered collection.
            return new AffectedSymbolRepository(currency, _lightSymbolRepository, _repositoryItemsCollectionFactory);
        }
    }
}
