/*
 * Presents one watchlist symbol row: ask and bid quotes with their trend directions, the open
 * positions count, the daily change text, a spark chart, and commands for buying, selling, the
 * symbol overview and the full-screen chart. Each displayed value is a calculated field that reads
 * the currently subscribed symbol item or value source, and it is refreshed when the matching
 * event fires. When the wrapper swaps in a new symbol item, the handlers move from the old item to
 * the new one and every field is refreshed. Buy, sell and overview commands are blocked during the
 * list-of-symbols tutorial step and re-evaluated whenever the tutorial step changes. Dispose
 * unhooks every event and disposes the owned commands, value sources and chart before calling the
 * base.
 */
using System;
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.ValueSources;
using Common.ViewModels.Services;
using Common.ViewModels.Threading;
using Common.ViewModels.ValueSources.Positions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Converters.Symbols;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Performance;
using Mobile.ViewModels.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    [Export(InstanceKind.PerDependency, typeof(IWatchlistSymbolItemWithSparkChartViewModel))]
    public class WatchlistSymbolItemWithSparkChartViewModel : WatchlistSymbolItemViewModelBase, IWatchlistSymbolItemWithSparkChartViewModel
    {
        private readonly ICalculatedField<Quote?> _ask;
        private readonly ICalculatedField<TrendDirection> _askDirection;
        private readonly ICalculatedField<Quote?> _bid;
        private readonly ICalculatedField<TrendDirection> _bidDirection;
        private readonly IBuySellClickedFromWatchlistEventSource _buySellClickedFromWatchlistEventSource;
        private readonly ICalculatedField<string> _dailyDeviationTextField;
        private readonly ICalculatedField<bool> _isTradeEnabledField;
        private readonly INavigationService _navigationService;
        private readonly ICalculatedField<int> _positionsCount;
        private readonly IPositionsCountValueSource _positionsCountValueSource;
        private readonly ISymbolOverviewMeasure _symbolOverviewMeasure;
        private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;
        /// <summary>
        /// The item whose events are currently hooked. It is kept separately so that unsubscribing
        /// detaches from the same instance that was subscribed, even after WatchlistSymbolItem
        /// already returns a newer item.
        /// </summary>
        private IWatchlistSymbolItem _subscribedWatchlistSymbolItem;

        public WatchlistSymbolItemWithSparkChartViewModel(IWatchlistSymbolWrapper watchlistSymbol,
            IDailyChangeValueSourceViewModelFactory dailyChangeValueSourceViewModelFactory,
            ISymbolStateDescriptionService stateDescriptionService,
            INavigationCommandFactory navigationCommandFactory,
            IWatchlistSymbolSpotQuotesSubscriberFactory watchlistSymbolSpotQuotesSubscriberFactory,
            ISymbolPositionsCountValueSourceFactory symbolPositionsCountValueSourceFactory,
            IFactory<IWatchlistSymbolWrapper, ISparkChartViewModel> sparkChartViewModelFactory,
            ISymbolOverviewMeasure symbolOverviewMeasure,
            INavigationService navigationService,
            IBuySellClickedFromWatchlistEventSource buySellClickedFromWatchlistEventSource,
            ITutorialCurrentStepValueSource tutorialCurrentStepValueSource) : base(watchlistSymbol, dailyChangeValueSourceViewModelFactory, stateDescriptionService,
            watchlistSymbolSpotQuotesSubscriberFactory)
        {
            // SymbolWrapper is set by the base constructor, so the chart can be built from it
            // here.
            ChartViewModel = sparkChartViewModelFactory.Create(SymbolWrapper);
            _symbolOverviewMeasure = symbolOverviewMeasure;
            _navigationService = navigationService;
            _buySellClickedFromWatchlistEventSource = buySellClickedFromWatchlistEventSource;
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager();

            // Assigned early because the positions source below needs the item's name.
            // SubscribeToSymbolItem assigns the same value again later.
            _subscribedWatchlistSymbolItem = WatchlistSymbolItem;
            _positionsCountValueSource = symbolPositionsCountValueSourceFactory.Create(_subscribedWatchlistSymbolItem.Name);

            // Both navigation commands share the tutorial gate in CanExecute.
            ShowSymbolOverviewCommand = navigationCommandFactory.Create(ShowSymbolOverview, CanExecute);
            ShowFullScreenChartCommand = navigationCommandFactory.Create(ShowFullScreenChart, CanExecute);

            // The lambdas read _subscribedWatchlistSymbolItem when they are evaluated rather than
            // capturing it now, so after a symbol item swap they follow the new item. Each field
            // is keyed by the name of the property it backs.
            _askDirection = this.CreateCalculatedField(nameof(AskDirection), () => _subscribedWatchlistSymbolItem.AskDirection);
            _bidDirection = this.CreateCalculatedField(nameof(BidDirection), () => _subscribedWatchlistSymbolItem.BidDirection);
            _bid = this.CreateCalculatedField(nameof(Bid), () => _subscribedWatchlistSymbolItem.Bid);
            _ask = this.CreateCalculatedField(nameof(Ask), () => _subscribedWatchlistSymbolItem.Ask);
            _isTradeEnabledField = this.CreateCalculatedField(nameof(IsTradeEnabled), CalculateIsTradeEnabled);
            _positionsCount = this.CreateCalculatedField(nameof(PositionsCount), () => _positionsCountValueSource.Value);
            _dailyDeviationTextField = this.CreateCalculatedField(nameof(DailyDeviationText), CalculateDailyDeviationText);

            // Events are hooked only after all calculated fields exist, so a handler that fires at
            // once never refreshes a null field.
            SubscribeToSymbolItem();
            _positionsCountValueSource.Invalidated += RefreshPositionsCountOnValueSourceInvalidated;
            SymbolWrapper.SymbolItemChanged += OnSymbolItemChanged;

            BuyCommand = navigationCommandFactory.Create(BuyOrShowSymbolOverview, CanExecute);
            SellCommand = navigationCommandFactory.Create(SellOrShowSymbolOverview, CanExecute);
            // Tutorial step changes re-run CanExecute on the gated commands.
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
		}

        public INavigationCommand ShowFullScreenChartCommand { get; }
        public TrendDirection AskDirection => _askDirection.Value;
        public TrendDirection BidDirection => _bidDirection.Value;
        public Quote? Bid => _bid.Value;
        public Quote? Ask => _ask.Value;
        public INavigationCommand ShowSymbolOverviewCommand { get; }
        public bool IsTradeEnabled => _isTradeEnabledField.Value;
        public string DailyDeviationText => _dailyDeviationTextField.Value;
        public int PositionsCount => _positionsCount.Value;
        public ISparkChartViewModel ChartViewModel { get; }
        public Mobile.ViewModels.Commands.INavigationCommand SellCommand { get; }
        public Mobile.ViewModels.Commands.INavigationCommand BuyCommand { get; }

		/// <summary>
		/// Raises CanExecuteChanged so that bound buttons re-query the tutorial gate after the step
		/// changes.
		/// </summary>
		private void OnTutorialCurrentStepValueSourceInvalidated()
		{
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
            ShowSymbolOverviewCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns false only while the current tutorial state is a list-of-symbols state. Any
        /// other state, including null, enables the commands.
        /// </summary>
        private bool CanExecute()
		{
            return !(_tutorialCurrentStepValueSource.Value is IListOfSymbolsTutorialState);
        }

        /// <summary>
        /// Trade availability depends on SymbolState, so it must be recalculated whenever the base
        /// reports a state change.
        /// </summary>
        protected override void OnSymbolStateChanged()
        {
            base.OnSymbolStateChanged();
            _isTradeEnabledField.Refresh();
        }

        /// <summary>
        /// The overview measure is started before navigation begins, and the push itself is traced
        /// under its own name.
        /// </summary>
        private void ShowSymbolOverview()
        {
            _symbolOverviewMeasure.StartInMainThread(SymbolName);
            using (SystemTrace.Measure("ShowSymbolOverview"))
            {
                var symbolOverviewViewModelParameters = new SymbolOverviewViewModelParameters { SymbolName = SymbolName };
                _navigationService.Push(typeof(SymbolOverviewViewModel), symbolOverviewViewModelParameters);
            }
        }

        /// <summary>
        /// Opens the full-screen chart with pending orders visible and trading shown as available,
        /// whatever the symbol's current state.
        /// </summary>
        private void ShowFullScreenChart()
        {
            _navigationService.Push(typeof(FullScreenChartViewModel), new FullScreenChartViewModelParameters
            {
                SymbolName = SymbolName,
                PendingOrdersVisibilityMode = PendingOrdersVisibilityMode.Visible,
                ShowPositionsAndOrdersOptions = true,
                IsSymbolTradeAvailable = true
            });
        }

        /// <summary>
        /// Does nothing without a symbol model. A disabled symbol is sent to its overview instead
        /// of the order screen. Otherwise the buy click is reported first, and then the order
        /// screen opens on the market tab.
        /// </summary>
        private void BuyOrShowSymbolOverview()
        {
            if (SymbolModel == null) return;
            if (SymbolState.IsSymbolDisabled())
            {
                ShowSymbolOverviewCommand.Execute();
                return;
            }
            var symbolName = SymbolModel.Name;
            _buySellClickedFromWatchlistEventSource.RaiseEvent(TradeSide.Buy, symbolName);
            var createOrderViewModelParameters = new CreateOrderViewModelParameters { TradeSide = TradeSide.Buy, SymbolName = symbolName, DesiredTabKind = CreateOrderTabKind.Market };
            _navigationService.Push(typeof(CreateOrderViewModel), createOrderViewModelParameters);
        }

        /// <summary>
        /// Mirrors BuyOrShowSymbolOverview with TradeSide.Sell.
        /// </summary>
        private void SellOrShowSymbolOverview()
        {
            if (SymbolModel == null) return;
            if (SymbolState.IsSymbolDisabled())
            {
                ShowSymbolOverviewCommand.Execute();
                return;
            }
            var symbolName = SymbolModel.Name;
            _buySellClickedFromWatchlistEventSource.RaiseEvent(TradeSide.Sell, symbolName);
            var createOrderViewModelParameters = new CreateOrderViewModelParameters { TradeSide = TradeSide.Sell, SymbolName = symbolName, DesiredTabKind = CreateOrderTabKind.Market };
            _navigationService.Push(typeof(CreateOrderViewModel), createOrderViewModelParameters);
        }

        /// <summary>
        /// Unsubscribing must come first, because SubscribeToSymbolItem overwrites
        /// _subscribedWatchlistSymbolItem. Reversing the order would leave handlers attached to the
        /// old item. All fields are then refreshed because every value may differ for the new item.
        /// </summary>
        private void OnSymbolItemChanged()
        {
            UnsubscribeFromSymbolItem();
            SubscribeToSymbolItem();
            RefreshAllCalculationFields();
        }

        /// <summary>
        /// True only when a symbol model exists and its state is neither disabled nor in a market
        /// break.
        /// </summary>
        private bool CalculateIsTradeEnabled() => SymbolModel != null && !SymbolState.IsSymbolDisabledOrMarketBreak();

        private void RefreshAllCalculationFields()
        {
            _askDirection.Refresh();
            _bidDirection.Refresh();
            _bid.Refresh();
            _ask.Refresh();
            _isTradeEnabledField.Refresh();
            _positionsCount.Refresh();
            _dailyDeviationTextField.Refresh();
        }

        /// <summary>
        /// Direction changes refresh only their own field and leave the quotes alone.
        /// </summary>
        private void OnAskDirectionChanged() => _askDirection.Refresh();
        private void OnBidDirectionChanged() => _bidDirection.Refresh();

        protected override void OnDailyChangeValueSourceInvalidated()
        {
            base.OnDailyChangeValueSourceInvalidated();
            _dailyDeviationTextField.Refresh();
        }

        /// <summary>
        /// Joins the pips text and the percentage text into the form "pips (percent)". When
        /// DailyChange is null, each converter is given null.
        /// </summary>
        private string CalculateDailyDeviationText()
        {
            var priceDeviationInPercentage = DailyChangePercentConverter.Convert(DailyChange?.PriceDeviationInPercentage);
            return DailyChangePipsConverter.Convert(DailyChange?.PriceDeviationInPips) + " (" + priceDeviationInPercentage + ")";
        }

        private void RefreshPositionsCountOnValueSourceInvalidated() => _positionsCount.Refresh();

        /// <summary>
        /// Only the sides flagged as changed are refreshed. For example, an ask-only tick leaves
        /// the bid field untouched.
        /// </summary>
        private void OnSymbolQuotesChanged(IQuoteChangedFlags quoteChangedFlags)
        {
            if (quoteChangedFlags.WasBidChanged) _bid.Refresh();
            if (quoteChangedFlags.WasAskChanged) _ask.Refresh();
        }

        private void SubscribeToSymbolItem()
        {
            _subscribedWatchlistSymbolItem = WatchlistSymbolItem;
            _subscribedWatchlistSymbolItem.QuotesChanged += OnSymbolQuotesChanged;
            _subscribedWatchlistSymbolItem.AskDirectionChanged += OnAskDirectionChanged;
            _subscribedWatchlistSymbolItem.BidDirectionChanged += OnBidDirectionChanged;
        }

        private void UnsubscribeFromSymbolItem()
        {
            _subscribedWatchlistSymbolItem.QuotesChanged -= OnSymbolQuotesChanged;
            _subscribedWatchlistSymbolItem.AskDirectionChanged -= OnAskDirectionChanged;
            _subscribedWatchlistSymbolItem.BidDirectionChanged -= OnBidDirectionChanged;
        }

        /// <summary>
        /// Event handlers are detached before the objects they belong to are disposed, and the base
        /// is disposed last.
        /// </summary>
        public override void Dispose()
        {
            UnsubscribeFromSymbolItem();
            SymbolWrapper.SymbolItemChanged -= OnSymbolItemChanged;
            _positionsCountValueSource.Invalidated -= RefreshPositionsCountOnValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Dispose();

            BuyCommand.Dispose();
            SellCommand.Dispose();
            _positionsCountValueSource.Dispose();
            ShowSymbolOverviewCommand.Dispose();
            ShowFullScreenChartCommand.Dispose();
            ChartViewModel.Dispose();
            base.Dispose();
        }
    }
}
