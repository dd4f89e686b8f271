/*
 * Provides the compact market depth card on the symbol overview. It holds a fixed-length list of
 * depth rows, a trading availability sub-model, a flag read from the symbol's category, and a
 * command that opens the full market depth page. The constructor creates a depth quote subscriber
 * from constant sources for this symbol. The subscriber is held only so Dispose can release it
 * with the other children the card created.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Common.ViewModels.Apps.TradeApp.MarketWatch.MarketDepth.QuoteSubscription;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Common.Domain.ValueSources;
using Common.ViewModels.Apps.TradeApp.SymbolQuickInfo;
using Common.ViewModels.SymbolInfo;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewMarketDepthCardViewModel))]
    public class SymbolOverviewMarketDepthCardViewModel : ViewModel, ISymbolOverviewMarketDepthCardViewModel
    {
        private readonly IDepthQuoteSubscriber _depthQuoteSubscriber;
        private readonly ICalculatedField<bool> _isEnabledForSymbol;
        private readonly INavigationService _navigationService;
        private readonly ISymbol _symbol;
        /// <summary>
        /// Row count handed to CreateWithFixedLength, so the card's depth list is limited to five
        /// entries.
        /// </summary>
        private const int NumberOfRows = 5;

        public SymbolOverviewMarketDepthCardViewModel(
            ISymbol symbol,
            IFactory<ISymbol, IMarketDepthTradingAvailabilityViewModel> marketDepthTradingAvailabilityViewModelFactory,
            IDepthQuoteSubscriptionManagerFactory depthQuoteSubscriptionManagerFactory,
            IMarketDepthItemsCollectionViewModelFactory marketDepthItemsCollectionViewModelFactory,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService)
        {
            _symbol = symbol;
            _navigationService = navigationService;
            MarketDepthTradingAvailabilityViewModel = marketDepthTradingAvailabilityViewModelFactory.Create(symbol);
            // Derived from the symbol category's IsDomEnabled and exposed through
            // IsEnabledForSymbol.
            _isEnabledForSymbol = this.CreateCalculatedField(nameof(IsEnabledForSymbol), () => symbol.Category.IsDomEnabled);
            // Both sources are constant, so the subscriber always targets this one symbol with its
            // flag fixed at true for the card's lifetime.
            _depthQuoteSubscriber = depthQuoteSubscriptionManagerFactory.Create(
                new ConstantValueSource<ISymbol>(symbol),
                ConstantValueSource.From(true));

            // Uses the stored _symbol, the same instance given to the availability model and the
            // subscriber.
            CollectionViewModel = marketDepthItemsCollectionViewModelFactory.CreateWithFixedLength(_symbol, NumberOfRows);
            NavigateToMarketDepthPageCommand = navigationCommandFactory.Create(NavigateToMarketDepthPage);
        }

        public IMarketDepthItemsCollectionViewModel CollectionViewModel { get; }

        public IMobileCommand NavigateToMarketDepthPageCommand { get; }

        public bool IsEnabledForSymbol => _isEnabledForSymbol.Value;

        public IMarketDepthTradingAvailabilityViewModel MarketDepthTradingAvailabilityViewModel { get; }

        private void NavigateToMarketDepthPage()
        {
            // Pushes the market depth page by type, passing only the symbol's id and name as its
            // parameter.
            _navigationService.Push(typeof(MarketDepthPageViewModel), new MarketDepthViewModelParameter
            {
                SymbolId = _symbol.Id,
                SymbolName = _symbol.Name,
            });
        }

        /// <summary>
        /// Releases the collection, command, quote subscriber and availability model, all of which
        /// were created in the constructor and are owned by this card.
        /// </summary>
        public void Dispose()
        {
            CollectionViewModel.Dispose();
            NavigateToMarketDepthPageCommand.Dispose();
            _depthQuoteSubscriber.Dispose();
            MarketDepthTradingAvailabilityViewModel.Dispose();
        }
    }
}
