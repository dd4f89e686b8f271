/*
 * Creates leverage card view models for a symbol, optionally with a caller-provided store for the
 * card's expanded state. Each card starts loading its leverage data as soon as it is built.
 */
namespace Common.ViewModels.SymbolInfo
{
    using Common.Domain.Symbols;
    using Common.ViewModels.ValueStorage;
    using Core.Container.Attributes;
    
    /// <summary>
    /// Single-instance factory; every card it creates shares the same tier factory and repository.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolOverviewLeverageCardViewModelFactory))]
    public class SymbolOverviewLeverageCardViewModelFactory : ISymbolOverviewLeverageCardViewModelFactory
    {
        private readonly ISymbolDynamicLeverageTierViewModelsFactory _dynamicLeverageTierViewModelsFactory;
        private readonly IDynamicLeverageRepository _dynamicLeverageRepository;

        public SymbolOverviewLeverageCardViewModelFactory(ISymbolDynamicLeverageTierViewModelsFactory dynamicLeverageTierViewModelsFactory, IDynamicLeverageRepository dynamicLeverageRepository)
        {
            _dynamicLeverageTierViewModelsFactory = dynamicLeverageTierViewModelsFactory;
            _dynamicLeverageRepository = dynamicLeverageRepository;
        }

        public ISymbolOverviewLeverageCardViewModel Create(ISymbol symbolModel)
        {
            // Without a store, a DummyStorage created with true is passed, and the call goes
            // through the two-argument overload so both paths construct the card the same way.
            return Create(symbolModel, DummyStorage<bool>.Create(true));
        }

        public ISymbolOverviewLeverageCardViewModel Create(ISymbol symbolModel, IValueStorageBase<bool> isExpandedStorage)
        {
            // Each call returns a new card, which the caller must dispose to release its leverage
            // subscription.
            return new SymbolOverviewLeverageCardViewModel(symbolModel, isExpandedStorage, _dynamicLeverageTierViewModelsFactory, _dynamicLeverageRepository);
        }
    }
}
