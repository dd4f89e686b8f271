/*
 * Presents live information about the symbol held by a symbol context: quotes, trend directions,
 * high and low, name, status, daily change, and whether the symbol is in the current watchlist.
 * Each value is a calculated field that reads either from the context or from one of two value
 * sources built for the same context. Event handlers refresh only the fields an event affects.
 * When the context switches symbols, the context-backed fields are refreshed and change is raised
 * for all properties. Dispose detaches the handlers and releases the commands, value sources and
 * quote subscriber created here.
 */
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.Trend;
using Common.ViewModels.Threading;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.DailyChange;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Symbols.Info
{
    public class SymbolInfoContextViewModel : ViewModel, ISymbolInfoViewModelPerDependency,
        ISymbolInfoViewModelPerLifetimeScope
    {
        private readonly ICalculatedField<Quote?> _ask;
        private readonly ICalculatedField<TrendDirection> _askDirection;
        private readonly ICalculatedField<Quote?> _bid;
        private readonly ICalculatedField<TrendDirection> _bidDirection;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IDailyChangeValueSource _dailyChangeValueSource;

        private readonly ICalculatedField<Quote?> _high;
        private readonly ICalculatedField<bool> _isBelongsToCurrentWatchlist;
        private readonly ICalculatedField<Quote?> _low;
        private readonly ICalculatedField<string> _name;
        private readonly ICalculatedField<decimal?> _priceDeviationInPercentage;
        private readonly ICalculatedField<decimal?> _priceDeviationInPips;
        private readonly ISpotQuotesAutoSubscriberPerDependency _spotQuotesAutoSubscriber;
        private readonly ISymbolStateDescriptionService _stateDescriptionService;
        private readonly ICalculatedField<ISymbolStatus> _status;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolOverviewMeasure _symbolOverviewMeasure;
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;

        public SymbolInfoContextViewModel(
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IFactory<ISymbolContext, IDailyChangeValueSource> dailyChangeValueSourceFactory,
            IFactory<ISymbolContext, IManageSymbolInWatchlistCommand> manageSymbolInWatchlistCommandFactory,
            IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberFactory,
            ICurrentWatchlistRepository currentWatchlistRepository, ISymbolStateDescriptionService stateDescriptionService,
            ISymbolOverviewMeasure symbolOverviewMeasure, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _symbolContext = symbolContext;
            // Both value sources are built for this context and owned by this view model, which
            // disposes them.
            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(_symbolContext);
            _dailyChangeValueSource = dailyChangeValueSourceFactory.Create(_symbolContext);
            _currentWatchlistRepository = currentWatchlistRepository;
            _stateDescriptionService = stateDescriptionService;
            _symbolOverviewMeasure = symbolOverviewMeasure;

            // Each field is keyed by the property name it backs and is re-evaluated when its
            // Refresh is called by the handlers below.
            _ask = this.CreateCalculatedField(nameof(Ask), () => Symbol.Ask);
            _bid = this.CreateCalculatedField(nameof(Bid), () => Symbol.Bid);
            _askDirection = this.CreateCalculatedField(nameof(AskDirection), () => Symbol.AskDirection);
            _bidDirection = this.CreateCalculatedField(nameof(BidDirection), () => Symbol.BidDirection);
            _high = this.CreateCalculatedField(nameof(High), () => Symbol.High);
            _low = this.CreateCalculatedField(nameof(Low), () => Symbol.Low);
            _name = this.CreateCalculatedField(nameof(Name), () => Symbol.Name);
            // Status and the two deviation fields read value sources built for this context. They
            // are refreshed from those sources' Invalidated events, not from
            // SymbolContextOnValueChanged.
            _status = this.CreateCalculatedField(nameof(Status), () => _symbolStatusValueSource.Value);
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
            _isBelongsToCurrentWatchlist = this.CreateCalculatedField(nameof(IsBelongsToCurrentWatchlist), CalculateBelongsToCurrentWatchlist);
            _priceDeviationInPercentage = this.CreateCalculatedField(nameof(PriceDeviationInPercentage),
                () => _dailyChangeValueSource.Value?.PriceDeviationInPercentage);
            _priceDeviationInPips = this.CreateCalculatedField(nameof(PriceDeviationInPips),
                () => _dailyChangeValueSource.Value?.PriceDeviationInPips);

            _symbolContext.QuotesChanged += OnQuotesChanged;
            _symbolContext.AskDirectionChanged += OnAskDirectionChanged;
            _symbolContext.BidDirectionChanged += OnBidDirectionChanged;
            _symbolContext.ValueChanged += SymbolContextOnValueChanged;
            _dailyChangeValueSource.Invalidated += OnDailyChangeInvalidated;
            _currentWatchlistRepository.SymbolsChanged += OnCurrentWatchlistSymbolsChanged;

            // Held only so Dispose can release it, since nothing else here reads it.
            _spotQuotesAutoSubscriber = spotQuotesAutoSubscriberFactory.Create(_symbolContext);

            DescribeSymbolStateCommand = mobileRelayCommandFactory.Create(DescribeSymbolState, null, true);
            ManageSymbolInWatchlistsCommand = manageSymbolInWatchlistCommandFactory.Create(_symbolContext);
        }

        private ISymbol Symbol => _symbolContext.Value;

        public Quote? Bid
        {
            get
            {
                // Every read of Bid stops the symbol overview measure on the UI thread. No other
                // property does this.
                _symbolOverviewMeasure.StopInUiThread();
                return _bid.Value;
            }
        }

        public Quote? Ask => _ask.Value;
        public Quote? High => _high.Value;
        public Quote? Low => _low.Value;
        public ISymbolStatus Status => _status.Value;
        public decimal? PriceDeviationInPips => _priceDeviationInPips.Value;
        public decimal? PriceDeviationInPercentage => _priceDeviationInPercentage.Value;
        public IMobileCommand DescribeSymbolStateCommand { get; }
        public IMobileCommand ManageSymbolInWatchlistsCommand { get; }

        /// <summary>
        /// A new object is built on each read, pairing the current pips deviation with the current
        /// symbol state. Change for it is raised only through RefreshSymbolPriceDeviation.
        /// </summary>
        public ISymbolPriceDeviation SymbolPriceDeviationInPips
            => new SymbolPriceDeviation(_priceDeviationInPips.Value, _status.Value.SymbolState);

        public ISymbolPriceDeviation SymbolPriceDeviationInPercentage
            => new SymbolPriceDeviation(_priceDeviationInPercentage.Value, _status.Value.SymbolState);

        public TrendDirection AskDirection => _askDirection.Value;
        public TrendDirection BidDirection => _bidDirection.Value;
        public bool IsBelongsToCurrentWatchlist => _isBelongsToCurrentWatchlist.Value;

        public string Name => _name.Value;

        private void SymbolContextOnValueChanged()
        {
            _ask.Refresh();
            _askDirection.Refresh();
            _bid.Refresh();
            _bidDirection.Refresh();
            _high.Refresh();
            _isBelongsToCurrentWatchlist.Refresh();
            _low.Refresh();
            _name.Refresh();
            // Raising change for all properties also covers Status, the deviations and the
            // combined deviation properties, whose fields are not refreshed here.
            RaiseAllPropertiesChanged();
        }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            _status.Refresh();
            // A status change can alter SymbolState, which both combined deviation properties
            // contain, so both are raised again.
            RefreshSymbolPriceDeviation();
        }

        private void RefreshSymbolPriceDeviation()
        {
            RaisePropertyChanged(() => SymbolPriceDeviationInPercentage);
            RaisePropertyChanged(() => SymbolPriceDeviationInPips);
        }

        private void OnCurrentWatchlistSymbolsChanged() => _isBelongsToCurrentWatchlist.Refresh();

        private bool CalculateBelongsToCurrentWatchlist() =>
            _currentWatchlistRepository.Current?.Symbols?.Any(symbolName => symbolName == _symbolContext.Value.Name) ??
            false;

        private void OnDailyChangeInvalidated()
        {
            // Both deviation fields come from the same daily-change value, so both are refreshed
            // together before the combined properties are raised.
            _priceDeviationInPercentage.Refresh();
            _priceDeviationInPips.Refresh();
            RefreshSymbolPriceDeviation();
        }

        private void OnQuotesChanged(QuoteType quoteType)
        {
            // QuoteType is a flags value, so one event can refresh several fields. For example,
            // Bid|Ask refreshes the bid and ask fields and leaves high and low untouched.
            if (quoteType.HasBitFlag(QuoteType.Bid)) _bid.Refresh();
            if (quoteType.HasBitFlag(QuoteType.Ask)) _ask.Refresh();
            if (quoteType.HasBitFlag(QuoteType.High)) _high.Refresh();
            if (quoteType.HasBitFlag(QuoteType.Low)) _low.Refresh();
        }

        private void OnAskDirectionChanged() => _askDirection.Refresh();

        private void OnBidDirectionChanged() => _bidDirection.Refresh();

        /// <summary>
        /// Reads Status when the command runs, so the description matches the state shown at that
        /// moment.
        /// </summary>
        private void DescribeSymbolState() => _stateDescriptionService.DescribeSymbolState(Status.SymbolState);

        public void Dispose()
        {
            // Every handler is detached before the owned objects are disposed.
            _currentWatchlistRepository.SymbolsChanged -= OnCurrentWatchlistSymbolsChanged;

            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _symbolContext.AskDirectionChanged -= OnAskDirectionChanged;
            _symbolContext.BidDirectionChanged -= OnBidDirectionChanged;
            _dailyChangeValueSource.Invalidated -= OnDailyChangeInvalidated;
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            _symbolContext.ValueChanged -= SymbolContextOnValueChanged;

            DescribeSymbolStateCommand.Dispose();
            ManageSymbolInWatchlistsCommand.Dispose();
            _symbolStatusValueSource.Dispose();
            _dailyChangeValueSource.Dispose();
            _spotQuotesAutoSubscriber.Dispose();
        }
    }

    /// <summary>
    /// Pairs a deviation value with the symbol state it was read under. The value is null when the
    /// daily-change source has no value.
    /// </summary>
    public class SymbolPriceDeviation : ISymbolPriceDeviation
    {
        public SymbolPriceDeviation(decimal? value, SymbolState symbolState)
        {
            Value = value;
            SymbolState = symbolState;
        }

        public decimal? Value { get; }

        public SymbolState SymbolState { get; }
    }
}
