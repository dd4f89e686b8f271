/*
 * Supplies symbol contexts built by an injected factory, while the inherited code chooses which
 * symbol to use. The Export attribute registers one instance per lifetime scope under
 * ISymbolContextFactoryPerLifetimeScope. Every constructor argument except the factory goes
 * straight to the base class.
 */
using Common.Domain.CId.Watchlist;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Watchlist;

namespace Mobile.Domain.Context
{
    [Export(InstanceKind.PerLifetimeScope, typeof(ISymbolContextFactoryPerLifetimeScope))]
    public class SymbolContextFactoryPerLifetimeScope : SymbolContextFactoryBase, ISymbolContextFactoryPerLifetimeScope
    {
        private readonly IFactory<ISymbol, ISymbolContext> _symbolContextFactory;

        public SymbolContextFactoryPerLifetimeScope(IFactory<ISymbol, ISymbolContext> symbolContextFactory, ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository, ICurrentWatchlistRepository currentWatchlistRepository, ISymbolRepository symbolRepository, IHubCloudWatchlistRepository hubCloudWatchlistRepository, ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository)
            : base(currentWatchlistSymbolRepository, currentWatchlistRepository, symbolRepository, hubCloudWatchlistRepository, lazyPopularLightSymbolRepository)
        {
            _symbolContextFactory = symbolContextFactory;
        }

        /// <summary>
        /// Each call hands the symbol to the injected factory, so that factory, not this class,
        /// decides how the context is built.
        /// </summary>
        public override ISymbolContext CreateForSymbol(ISymbol symbolModel)
        {
            return _symbolContextFactory.Create(symbolModel);
        }
    }
}
