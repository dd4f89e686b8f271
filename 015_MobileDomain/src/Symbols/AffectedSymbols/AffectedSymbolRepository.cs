/*
 * Exposes the enabled light symbols whose names contain a given currency string, as a filtered
 * collection whose readiness comes from the light symbol repository.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;

namespace Mobile.Domain.Symbols.AffectedSymbols
{
    public class AffectedSymbolRepository : ReadyStatusWrapper, IAffectedSymbolRepository
    {
        private readonly string _currency;
        private readonly FilteredRepositoryItemsCollection<ILightSymbol> _items;

        public AffectedSymbolRepository(string currency, ILazyLightSymbolRepository lightSymbolRepository, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
            : base(lightSymbolRepository)
        {
            _currency = currency;

            // Asks the lazy repository to load before the filtered view is built over its enabled
            // symbols.
            lightSymbolRepository.LoadItemsIfNeeded();

            _items = new FilteredRepositoryItemsCollection<ILightSymbol>(
                lightSymbolRepository.EnabledSymbols,
                new RepositoryItemsRelayFilter<ILightSymbol>(FilterSymbol),
                repositoryItemsCollectionFactory);
        }

        public IRepositoryItems<ILightSymbol> Items => _items;

        private bool FilterSymbol(ILightSymbol lightSymbol)
        {
            // string.Contains is an ordinal, case-sensitive substring test: the currency may match
            // anywhere in the name, but letter case must agree.
            return lightSymbol.Name.Contains(_currency);
        }

        public override void Dispose()
        {
            _items.Dispose();
            base.Dispose();
        }
    }
}
