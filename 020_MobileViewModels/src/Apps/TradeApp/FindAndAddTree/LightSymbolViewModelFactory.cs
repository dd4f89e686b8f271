/*
 * Creates symbol rows for the find screens, combining the symbol, selection mode and parent page
 * given on each call with three services injected once. Nothing is cached between calls.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Single instance that only holds shared services; each row gets its own selection mode and parent
    /// screen through Create.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ILightSymbolViewModelFactory))]
    public class LightSymbolViewModelFactory : ILightSymbolViewModelFactory
    {
        /// <summary>
        /// Shared services, handed unchanged to every row this factory builds.
        /// </summary>
        private readonly IIncludableSymbolViewModelFactory _includableSymbolViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly ISymbolOverviewMeasure _symbolOverviewMeasure;

        public LightSymbolViewModelFactory(
            IIncludableSymbolViewModelFactory includableSymbolViewModelFactory,
            INavigationService navigationService,
            ISymbolOverviewMeasure symbolOverviewMeasure)
        {
            _includableSymbolViewModelFactory = includableSymbolViewModelFactory;
            _navigationService = navigationService;
            _symbolOverviewMeasure = symbolOverviewMeasure;
        }

        /// <summary>
        /// Returns a new row on every call; disposing it is up to the caller, which the find page
        /// does for grouped rows in DisposeGroupedSymbols.
        /// </summary>
        public ILightSymbolViewModel Create(ILightSymbol symbol, SymbolSelection symbolSelection, IFullScreenViewModel parentViewModel)
        {
            return new LightSymbolViewModel(symbol, symbolSelection, parentViewModel, _includableSymbolViewModelFactory, _navigationService, _symbolOverviewMeasure);
        }
    }
}
