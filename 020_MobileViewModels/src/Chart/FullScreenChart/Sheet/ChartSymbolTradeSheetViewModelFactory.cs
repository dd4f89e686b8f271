/*
 * Builds chart quick-trade sheet view models directly with new rather than through the container.
 * The services it holds go to every sheet, while the chart context and close service are supplied
 * by each caller. The services are stored on construction and used only when Create runs.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Single instance that holds the shared services and builds a new sheet per call; only the chart
    /// context and close service differ per screen.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IChartSymbolTradeSheetViewModelFactory))]
    public class ChartSymbolTradeSheetViewModelFactory : IChartSymbolTradeSheetViewModelFactory
    {
        private readonly IHideKeyboardUIThreadService _hideKeyboardUIThreadService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly ISymbolTradeWithInfoViewModelFactory _symbolTradeWithInfoViewModelFactory;
        /// <summary>
        /// This one event source instance reaches every sheet built here, so a trade button click
        /// raised on it reaches all sheets that are still alive.
        /// </summary>
        private readonly ITradeButtonEventSource _tradeButtonEventSource;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ChartSymbolTradeSheetViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                     IUIThreadDispatcher uiThreadDispatcher,
                                                     IHideKeyboardUIThreadService hideKeyboardUIThreadService,
                                                     ISymbolTradeWithInfoViewModelFactory symbolTradeWithInfoViewModelFactory,
                                                     ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
                                                     ISymbolContextWatcherFactory symbolContextWatcherFactory,
                                                     ITradeButtonEventSource tradeButtonEventSource,
                                                     IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _uiThreadDispatcher = uiThreadDispatcher;
            _hideKeyboardUIThreadService = hideKeyboardUIThreadService;
            _symbolTradeWithInfoViewModelFactory = symbolTradeWithInfoViewModelFactory;
            _symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _tradeButtonEventSource = tradeButtonEventSource;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Each call returns a new sheet. In its constructor, the sheet subscribes to the shared
        /// trade button source and to the given context's sheet changes, so the caller owns it and
        /// must dispose it to detach those handlers. Each sheet also obtains its own token from the
        /// shared cancellation token factory, so disposing one sheet cancels only that sheet's
        /// pending work.
        /// </summary>
        public IChartSymbolTradeSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext,
                                                      ICloseScreenService closeScreenService)
        {
            return new ChartSymbolTradeSheetViewModel(threadSafeChartContext,
                                                      closeScreenService,
                                                      _mobileRelayCommandFactory,
                                                      _uiThreadDispatcher,
                                                      _hideKeyboardUIThreadService,
                                                      _symbolTradeWithInfoViewModelFactory,
                                                      _symbolContextFactoryWithoutLifetimeScope,
                                                      _symbolContextWatcherFactory,
                                                      _tradeButtonEventSource,
                                                      _privateCancellationTokenFactory);
        }
    }
}
