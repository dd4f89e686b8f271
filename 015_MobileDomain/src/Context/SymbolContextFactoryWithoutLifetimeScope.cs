/*
 * Inherits the symbol-choosing logic and builds each context directly with new SymbolContext, with
 * no factory dependency. The Export attribute registers a single instance under
 * ISymbolContextFactoryWithoutLifetimeScope.
 */
using Common.Domain.CId.Watchlist;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.Domain.Watchlist;

namespace Mobile.Domain.Context
{
    [Export(InstanceKind.Single, typeof(ISymbolContextFactoryWithoutLifetimeScope))]
    public class SymbolContextFactoryWithoutLifetimeScope : SymbolContextFactoryBase, ISymbolContextFactoryWithoutLifetimeScope
    {
        public SymbolContextFactoryWithoutLifetimeScope(ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository, ICurrentWatchlistRepository currentWatchlistRepository, ISymbolRepository symbolRepository, IHubCloudWatchlistRepository hubCloudWatchlistRepository, ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository)
            : base(currentWatchlistSymbolRepository, currentWatchlistRepository, symbolRepository, hubCloudWatchlistRepository, lazyPopularLightSymbolRepository)
        {
        }

        public override ISymbolContext CreateForSymbol(ISymbol symbolModel)
        {
            // Each call returns a fresh SymbolContext, so two calls with the same symbol give two
            // separate objects.
            return new SymbolContext(symbolModel);
        }
    }
}
