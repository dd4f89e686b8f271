/*
 * Provides buy and sell commands for one symbol that open the order creation screen, plus a symbol
 * info view model built for the same context. Both commands are enabled only while the symbol
 * status does not report a disabled state. Whenever the status source invalidates, both commands
 * re-query CanBuyOrSell. Executing either command first notifies the trade button event source,
 * then pushes CreateOrderViewModel with the side, the symbol name and the market tab. Dispose
 * releases the status source, both commands and the info view model.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;

namespace Mobile.ViewModels.Symbols.Trade.RegularTrade
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolRegularTradeViewModel))]
    public class SymbolRegularTradeViewModel : ViewModel, ISymbolRegularTradeViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;
        private readonly ITradeButtonEventSource _tradeButtonEventSource;

        public SymbolRegularTradeViewModel(
            ISymbolContext symbolContext,
            ITradeButtonEventSource tradeButtonEventSource,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            IFactory<ISymbolContext, ISymbolInfoViewModelPerDependency> symbolInfoViewModelFactory,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusContextValueSourceFactory)
        {
            _symbolContext = symbolContext;
            SymbolInfoViewModel = symbolInfoViewModelFactory.Create(_symbolContext);
            _navigationService = navigationService;
            _tradeButtonEventSource = tradeButtonEventSource;

            _symbolStatusValueSource = symbolStatusContextValueSourceFactory.Create(_symbolContext);

            // Both commands share one predicate, so they are always enabled or disabled together.
            BuyCommand = navigationCommandFactory.Create(() => ShowCreateOrderViewModel(TradeSide.Buy), CanBuyOrSell);
            SellCommand = navigationCommandFactory.Create(() => ShowCreateOrderViewModel(TradeSide.Sell), CanBuyOrSell);

            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
        }

        public IMobileCommand BuyCommand { get; }
        public IMobileCommand SellCommand { get; }

        public ISymbolInfoViewModelPerDependency SymbolInfoViewModel { get; }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
        }

        private bool CanBuyOrSell()
        {
            // Reads the status source's current value on every query, so the result follows the
            // latest status with no caching here.
            return !_symbolStatusValueSource.Value.SymbolState.IsSymbolDisabled();
        }

        private void ShowCreateOrderViewModel(TradeSide tradeSide)
        {
            // The click is announced before the push, so listeners on the event source run before
            // the order screen is shown.
            _tradeButtonEventSource.RaiseClicked();

            // The symbol name is read from the context at click time, not at construction.
            CreateOrderViewModelParameters createOrderViewModelParameters = new CreateOrderViewModelParameters
            {
                TradeSide = tradeSide,
                SymbolName = _symbolContext.Value.Name,
                DesiredTabKind = CreateOrderTabKind.Market
            };

            _navigationService.Push(typeof(CreateOrderViewModel), createOrderViewModelParameters);
        }

        public void Dispose()
        {
            // Detaching first keeps a disposing source from re-entering the handler on commands
            // that are about to be disposed.
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            _symbolStatusValueSource.Dispose();

            BuyCommand.Dispose();
            SellCommand.Dispose();

            SymbolInfoViewModel.Dispose();
        }
    }
}
