/*
 * Base view model for one symbol row in a watchlist. It exposes high, low, spread, state and daily
 * price deviation as calculated fields that are refreshed from events. The wrapper can swap its
 * underlying symbol item. OnSymbolItemChanged then tears down the quote and state subscriptions,
 * the daily-change view model and the spot-quote subscriber, rebinds to the new item and refreshes
 * every field. Quote changes refresh only the fields whose flags are set. Derived classes can
 * extend the state-change, daily-change and Dispose hooks.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.ViewModels.Threading;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	public abstract class WatchlistSymbolItemViewModelBase : ViewModel, IWatchlistSymbolItemViewModelBase
	{
		private readonly IDailyChangeValueSourceViewModelFactory _dailyChangeValueSourceViewModelFactory;
		private readonly ICalculatedField<Quote?> _high;

		private readonly ICalculatedField<Quote?> _low;
		private readonly ICalculatedField<decimal?> _priceDeviationInPercentage;
		private readonly ICalculatedField<decimal?> _priceDeviationInPips;
		private readonly ICalculatedField<decimal> _spread;

		private readonly ISymbolStateDescriptionService _stateDescriptionService;

		/// <summary>
		/// These pair a deviation value with the symbol state, so they must be refreshed after the
		/// deviation and state fields they read.
		/// </summary>
		private readonly ICalculatedField<ISymbolPriceDeviation> _symbolPriceDeviationInPercentageField;
		private readonly ICalculatedField<ISymbolPriceDeviation> _symbolPriceDeviationInPipsField;
		private readonly ICalculatedField<SymbolState> _symbolState;
		private readonly IWatchlistSymbolSpotQuotesSubscriberFactory _watchlistSymbolSpotQuotesSubscriberFactory;
		private IDailyChangeValueSourceViewModel _dailyChange;
		private IWatchlistSymbolSpotQuotesSubscriber _spotQuotesSubscriber;
		/// <summary>
		/// This is null when the item yields no symbol model; in that case no spot-quote subscriber
		/// is created.
		/// </summary>
		protected ISymbol SymbolModel;

		protected WatchlistSymbolItemViewModelBase(IWatchlistSymbolWrapper watchlistSymbol,
		                                           IDailyChangeValueSourceViewModelFactory dailyChangeValueSourceViewModelFactory,
		                                           ISymbolStateDescriptionService stateDescriptionService,
		                                           IWatchlistSymbolSpotQuotesSubscriberFactory watchlistSymbolSpotQuotesSubscriberFactory)
		{
			_dailyChangeValueSourceViewModelFactory = dailyChangeValueSourceViewModelFactory;
			_stateDescriptionService = stateDescriptionService;
			_watchlistSymbolSpotQuotesSubscriberFactory = watchlistSymbolSpotQuotesSubscriberFactory;

			SymbolWrapper = watchlistSymbol;

			// The item is assigned here as well, because OnSymbolItemChanged unsubscribes from the
			// current item before it replaces it.
			WatchlistSymbolItem = SymbolWrapper.WatchlistSymbolItem;

			SymbolName = WatchlistSymbolItem.Name;

			// All calculated fields are created before the first OnSymbolItemChanged call, which
			// refreshes them.
			_high = CalculatedFields.CreateCalculatedField(this, nameof(High), () => WatchlistSymbolItem.High);
			_low = CalculatedFields.CreateCalculatedField(this, nameof(Low), () => WatchlistSymbolItem.Low);

			_spread = CalculatedFields.CreateCalculatedField(this, nameof(Spread), GetSpread);

			_symbolState = CalculatedFields.CreateCalculatedField(this, nameof(SymbolState), () => WatchlistSymbolItem.SymbolState);

			// These read DailyChange, so they yield null until a daily-change view model exists.
			_priceDeviationInPercentage = CalculatedFields.CreateCalculatedField(this, nameof(PriceDeviationInPercentage), () => DailyChange?.PriceDeviationInPercentage);
			_priceDeviationInPips = CalculatedFields.CreateCalculatedField(this, nameof(PriceDeviationInPips), () => DailyChange?.PriceDeviationInPips);

			_symbolPriceDeviationInPipsField = CalculatedFields.CreateCalculatedField(this,
			                                                                          nameof(SymbolPriceDeviationInPips),
			                                                                          () => new SymbolPriceDeviation(_priceDeviationInPips.Value, _symbolState.Value));

			_symbolPriceDeviationInPercentageField = CalculatedFields.CreateCalculatedField(this,
			                                                                                nameof(SymbolPriceDeviationInPercentage),
			                                                                                () => new SymbolPriceDeviation(_priceDeviationInPercentage.Value, _symbolState.Value));

			DescribeSymbolStateCommand = new MobileRelayCommand(DescribeSymbolState);

			// The handler is subscribed first and then run once directly, so the initial item is
			// bound the same way as later swaps.
			SymbolWrapper.SymbolItemChanged += OnSymbolItemChanged;

			OnSymbolItemChanged();
		}

		protected IWatchlistSymbolItem WatchlistSymbolItem { get; set; }

		public IDailyChangeValueSourceViewModel DailyChange
		{
			get
			{
				return _dailyChange;
			}
			private set
			{
				SetProperty(ref _dailyChange, value);
			}
		}

		public decimal Spread => _spread.Value;

		public decimal? PriceDeviationInPips => _priceDeviationInPips.Value;
		public decimal? PriceDeviationInPercentage => _priceDeviationInPercentage.Value;

		public SymbolState SymbolState => _symbolState.Value;

		public Quote? High => _high.Value;

		public Quote? Low => _low.Value;

		public string SymbolName { get; }

		public ISymbolPriceDeviation SymbolPriceDeviationInPips => _symbolPriceDeviationInPipsField.Value;
		public ISymbolPriceDeviation SymbolPriceDeviationInPercentage => _symbolPriceDeviationInPercentageField.Value;

		public IMobileCommand DescribeSymbolStateCommand { get; }

		public IWatchlistSymbolWrapper SymbolWrapper { get; }

		/// <summary>
		/// This reads the wrapper's current item directly rather than the cached
		/// WatchlistSymbolItem.
		/// </summary>
		public int SortOrder => SymbolWrapper.WatchlistSymbolItem.SortOrder;

		private void SubscribeToSymbolItem()
		{
			WatchlistSymbolItem.QuotesChanged += OnSymbolQuotesChanged;
			WatchlistSymbolItem.SymbolStateChanged += OnSymbolStateChanged;
		}

		private void OnSymbolItemChanged()
		{
			// The spot-quote subscriber of the old symbol is released before rebinding; a new one
			// is made only if the new item yields a symbol model.
			_spotQuotesSubscriber?.Dispose();
			_spotQuotesSubscriber = null;

			// This must run while WatchlistSymbolItem still points to the old item, otherwise the
			// old item would keep these handlers.
			UnsubscribeFromSymbolItem();

			WatchlistSymbolItem = SymbolWrapper.WatchlistSymbolItem;

			SymbolModel = WatchlistSymbolItem.TryGetSymbolModel();

			// The daily change is recreated before any refresh, because the deviation fields read
			// DailyChange.
			RecreateDailyChange();

			SubscribeToSymbolItem();

			RefreshAllCalculatedFields();

			// This runs after RefreshAllCalculatedFields so the combined deviations pick up the
			// fresh deviation and state values.
			RefreshSymbolPriceDeviations();

			if (SymbolModel != null)
			{
				_spotQuotesSubscriber = _watchlistSymbolSpotQuotesSubscriberFactory.Create(SymbolModel);
			}
		}

		private void RecreateDailyChange()
		{
			// On the first bind there is no previous daily change to detach or dispose.
			if (DailyChange != null)
			{
				DailyChange.ValueSourceInvalidated -= OnDailyChangeValueSourceInvalidated;

				DailyChange.Dispose();
			}

			// The setter goes through SetProperty, so bindings see the new daily-change view
			// model.
			DailyChange = _dailyChangeValueSourceViewModelFactory.Create(WatchlistSymbolItem.DailyChange);

			DailyChange.ValueSourceInvalidated += OnDailyChangeValueSourceInvalidated;
		}

		protected virtual void OnDailyChangeValueSourceInvalidated()
		{
			_priceDeviationInPercentage.Refresh();
			_priceDeviationInPips.Refresh();

			// The combined deviation fields are refreshed after their inputs, which are
			// recalculated just above.
			RefreshSymbolPriceDeviations();
		}

		/// <summary>
		/// The combined deviation fields are left out here; callers refresh them afterwards with
		/// RefreshSymbolPriceDeviations.
		/// </summary>
		private void RefreshAllCalculatedFields()
		{
			_high.Refresh();
			_low.Refresh();

			_spread.Refresh();

			_symbolState.Refresh();

			_priceDeviationInPercentage.Refresh();
			_priceDeviationInPips.Refresh();
		}

		protected virtual void OnSymbolStateChanged()
		{
			_symbolState.Refresh();
		}

		private decimal GetSpread()
		{
			// If either side is missing the spread is zero; for example, a known bid with no ask
			// yields 0.
			if (!WatchlistSymbolItem.Bid.HasValue || !WatchlistSymbolItem.Ask.HasValue)
			{
				return decimal.Zero;
			}

			// The spread is the ask minus the bid, converted to pips.
			Quote quote = WatchlistSymbolItem.Ask.Value - WatchlistSymbolItem.Bid.Value;

			return quote.ToPips();
		}

		private void DescribeSymbolState()
		{
			_stateDescriptionService.DescribeSymbolState(SymbolState);
		}

		private void OnSymbolQuotesChanged(IQuoteChangedFlags quoteChangedFlags)
		{
			// Only the fields affected by the flagged quotes are recalculated; for example, a
			// bid-only change refreshes just the spread.
			if (quoteChangedFlags.WasBidChanged || quoteChangedFlags.WasAskChanged)
			{
				_spread.Refresh();
			}

			if (quoteChangedFlags.WasHighChanged)
			{
				_high.Refresh();
			}

			if (quoteChangedFlags.WasLowChanged)
			{
				_low.Refresh();
			}
		}

		private void UnsubscribeFromSymbolItem()
		{
			WatchlistSymbolItem.SymbolStateChanged -= OnSymbolStateChanged;
			WatchlistSymbolItem.QuotesChanged -= OnSymbolQuotesChanged;
		}

		private void RefreshSymbolPriceDeviations()
		{
			_symbolPriceDeviationInPercentageField.Refresh();
			_symbolPriceDeviationInPipsField.Refresh();
		}

		public virtual void Dispose()
		{
			// Dispose detaches from the current item and the wrapper before disposing the daily
			// change, the spot-quote subscriber and the command.
			UnsubscribeFromSymbolItem();

			SymbolWrapper.SymbolItemChanged -= OnSymbolItemChanged;

			if (DailyChange != null)
			{
				DailyChange.ValueSourceInvalidated -= OnDailyChangeValueSourceInvalidated;
			}

			DailyChange?.Dispose();

			_spotQuotesSubscriber?.Dispose();

			DescribeSymbolStateCommand.Dispose();
		}
	}
}
