/*
 * Creates market hours card view models for a symbol, passing the interval view model factory and
 * an expanded-state store to each new card.
 */
namespace Common.ViewModels.SymbolInfo
{
    using Common.Domain.Symbols;
    using Common.ViewModels.ValueStorage;
    using Core.Container;
    using Core.Container.Attributes;

    /// <summary>
    /// Single-instance factory; each created card gets its own session view models from the shared
    /// interval factory.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolOverviewMarketHoursCardViewModelFactory))]
    public class SymbolOverviewMarketHoursCardViewModelFactory : ISymbolOverviewMarketHoursCardViewModelFactory
    {
        private readonly IFactory<ISymbol, ISymbolTradingInterval, ISymbolTradingIntervalViewModel> _tradingIntervalViewModelFactory;

        public SymbolOverviewMarketHoursCardViewModelFactory(IFactory<ISymbol, ISymbolTradingInterval, ISymbolTradingIntervalViewModel> tradingIntervalViewModelFactory)
        {
            _tradingIntervalViewModelFactory = tradingIntervalViewModelFactory;
        }

        public ISymbolOverviewMarketHoursCardViewModel Create(ISymbol symbolModel, IValueStorageBase<bool> isExpandedStorage)
        {
            // The caller owns the returned card and should dispose it, so that it stops listening
            // to the symbol and disposes its session view models.
            return new SymbolOverviewMarketHoursCardViewModel(symbolModel, isExpandedStorage, _tradingIntervalViewModelFactory);
        }

        public ISymbolOverviewMarketHoursCardViewModel Create(ISymbol symbolModel)
        {
            // Without a store, a DummyStorage created with true is passed as the expanded-state
            // storage.
            return Create(symbolModel, DummyStorage<bool>.Create(true));
        }
    }
}
