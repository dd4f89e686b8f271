/*
 * Backs the quick-trade sheet on the full-screen chart. Once InitAsync has loaded the symbol, it
 * hosts a trade view model for that symbol and keeps it active only while the quick-trade sheet is
 * the selected one. A trade button click closes the sheet and hides the keyboard. A symbol that
 * disappears from its repository closes the whole screen. One private cancellation token ties this
 * work together, so Dispose stops a symbol load or keyboard hide that is still pending.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Exported under the Chart contract; ChartSymbolTradeSheetViewModelFactory also builds
    /// instances directly with new.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartSymbolTradeSheetViewModel))]
    public class ChartSymbolTradeSheetViewModel : ViewModel, IChartSymbolTradeSheetViewModel
    {
        private readonly ICloseScreenService _closeScreenService;
        private readonly IHideKeyboardUIThreadService _hideKeyboardUIThreadService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly ISymbolTradeWithInfoViewModelFactory _symbolTradeWithInfoViewModelFactory;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly ITradeButtonEventSource _tradeButtonEventSource;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Both fields stay null until InitAsync gets past the load, which is why Dispose checks
        /// the watcher before using it.
        /// </summary>
        private ISymbolContext _symbolContext;
        private IRepositoryContextWatcher<Common.Domain.Symbols.ISymbol> _symbolContextWatcher;

        public ChartSymbolTradeSheetViewModel(IThreadSafeChartContext threadSafeChartContext,
                                              ICloseScreenService closeScreenService,
                                              IMobileRelayCommandFactory mobileRelayCommandFactory,
                                              IUIThreadDispatcher uiThreadDispatcher,
                                              IHideKeyboardUIThreadService hideKeyboardUIThreadService,
                                              ISymbolTradeWithInfoViewModelFactory symbolTradeWithInfoViewModelFactory,
                                              ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
                                              ISymbolContextWatcherFactory symbolContextWatcherFactory,
                                              ITradeButtonEventSource tradeButtonEventSource,
                                              IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _closeScreenService = closeScreenService;
            _threadSafeChartContext = threadSafeChartContext;
            _symbolTradeWithInfoViewModelFactory = symbolTradeWithInfoViewModelFactory;
            _symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _uiThreadDispatcher = uiThreadDispatcher;
            _hideKeyboardUIThreadService = hideKeyboardUIThreadService;
            _tradeButtonEventSource = tradeButtonEventSource;
            // Subscribed from construction, so a trade button click closes the sheet even before
            // InitAsync completes.
            _tradeButtonEventSource.TradeButtonClicked += OnTradeButtonClicked;

            _privateCancellationToken = privateCancellationTokenFactory.Create();

            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread += OnSelectedSheetContextChanged;
        }

        public ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; private set; }

        /// <summary>
        /// Loads the symbol's context asynchronously. If Dispose cancelled the token in the
        /// meantime, the method stops before creating the watcher or the trade view model, so
        /// nothing is built for a sheet that is already gone.
        /// </summary>
        public async Task InitAsync(string symbolName)
        {
            _symbolContext = await _symbolContextFactoryWithoutLifetimeScope
                .CreateForSomeSymbolAsync(symbolName, _privateCancellationToken.PublicToken)
                .HandleCancellation();

            if (_privateCancellationToken.IsCanceled) return;

            _symbolContextWatcher = _symbolContextWatcherFactory.Create(_symbolContext);
            _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;

            // Favourite and status buttons are disabled in this sheet; the last argument is passed
            // through as given.
            SymbolTradeWithInfoViewModel = _symbolTradeWithInfoViewModelFactory.Create(_symbolContext,
                                                                                       FavoriteButtonStatus.Disabled,
                                                                                       StatusButtonStatus.Disabled,
                                                                                       "chartQT");

            RaisePropertyChanged(nameof(SymbolTradeWithInfoViewModel));
            // The quick-trade sheet may have been selected before loading finished, and that
            // change event had no view model to activate, so the current state is applied now.
            if (_threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.QuickTrade)
                Activate();
        }

        private void OnSelectedSheetContextChanged()
        {
            if (_threadSafeChartContext.SelectedSheetContext.MainThreadValue == SelectedSheet.QuickTrade)
            {
                Activate();
            }
            else
            {
                Deactivate();
            }
        }

        /// <summary>
        /// Null-conditional, so sheet changes that arrive before InitAsync completes are ignored
        /// without error.
        /// </summary>
        public void Activate()
        {
            SymbolTradeWithInfoViewModel?.Activate();
        }

        public void Deactivate()
        {
            SymbolTradeWithInfoViewModel?.Deactivate();
        }

        private void OnTradeButtonClicked()
        {
            // Closes the sheet at once. Hiding the keyboard is queued to the UI thread and dropped
            // if the sheet is disposed first.
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);

            _uiThreadDispatcher.ExecuteAsync(
                () =>
                {
                    _hideKeyboardUIThreadService.HideKeyboard();
                },
                DispatcherPriority.Middle,
                _privateCancellationToken.PublicToken);
        }

        private void OnSymbolNotFound()
        {
            // The symbol no longer exists, so the whole screen is closed rather than just this
            // sheet.
            _closeScreenService.Close();
        }

        public void Dispose()
        {
            _tradeButtonEventSource.TradeButtonClicked -= OnTradeButtonClicked;

            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread -= OnSelectedSheetContextChanged;
            // Null when InitAsync never got past loading the symbol context.
            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
                _symbolContextWatcher.Dispose();
            }

            // Cancelling stops a pending load in InitAsync and any queued keyboard hide.
            _privateCancellationToken.Cancel();

            SymbolTradeWithInfoViewModel?.Dispose();
        }
    }
}
