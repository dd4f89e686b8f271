/*
 * Wraps a live symbol model as one watchlist row and writes each of its bid, ask, high, low,
 * daily-change and status values into the cache service as they change. The constructor creates
 * the daily-change and status value sources, caches their first values, subscribes to the model's
 * quote, direction and readiness events, and then seeds the four quotes through their setters,
 * which write to the cache. A quote change copies only the flagged fields and then raises
 * QuotesChanged. A readiness change re-raises both direction events, because the direction getters
 * depend on IsReady. Dispose detaches every handler and disposes the two value sources.
 */
namespace Mobile.Domain.Watchlist
{
	using System;
	using Common.Domain;
	using Common.Domain.Application.Ready;
	using Common.Domain.Symbols;
	using Common.Domain.Symbols.Quotes;
	using Common.Domain.Symbols.Quotes.ValueSources;
	using Common.Domain.Symbols.SymbolStatus;
	using Common.Domain.Symbols.SymbolStatus.Factories;
	using Common.Domain.Symbols.Trend;
	using Common.Domain.ValueSources;
	using Core.Framework.Extension.Extensions;

	public sealed class ServerWatchlistSymbolItem : IWatchlistSymbolItem, IDisposable, IIsReadyChangedListener, IQuotesChangedListener
	{
		private readonly IWatchlistSymbolsCacheService _cacheService;
		private readonly ISymbol _symbolModel;
		private Quote? _ask;
		private Quote? _bid;
		private Quote? _high;
		private Quote? _low;
		private readonly IValueSourcePerDependency<ISymbolStatus> _symbolStatusValueSource;

		public ServerWatchlistSymbolItem(
			ISymbol symbolModel,
			ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
			IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
			IWatchlistSymbolsCacheService watchlistSymbolsCacheService)
		{
			_symbolModel = symbolModel;
			_cacheService = watchlistSymbolsCacheService;
			DailyChange = priceDeviationValueSourceFactory.CreateDailyChange(symbolModel);
			_symbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(symbolModel);

			// These run before the quote fields are seeded, so if no memento exists yet for this
			// name, the cache creates one from the still-null quotes, and its prices stay 0 until
			// the setters below run.
			CacheDailyChange();
			CacheSymbolStatus();

			symbolModel.QuotesChangedEvent.AddListener(this, true);
			symbolModel.AskDirectionChanged += RaiseAskDirectionChanged;
			symbolModel.BidDirectionChanged += RaiseBidDirectionChanged;
			symbolModel.IsReadyChangedEvent.AddListener(this, true);

			// Going through the setters rather than the fields also pushes each non-null starting
			// quote into the cache.
			Bid = symbolModel.Bid;
			Ask = symbolModel.Ask;
			High = symbolModel.High;
			Low = symbolModel.Low;

			DailyChange.Invalidated += OnDailyChangeInvalidated;
			_symbolStatusValueSource.Invalidated += OnSymbolStatusChanged;
		}

		/// <summary>
		/// The direction getters return Same until the model is ready, so listeners are told to
		/// re-read both directions when readiness flips.
		/// </summary>
		public void OnIsReadyChanged(IReadyStatusProvider sender)
		{
			RaiseAskDirectionChanged();
			RaiseBidDirectionChanged();
		}

		void IQuotesChangedListener.OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
		{
			// Only flagged fields are copied; an unflagged field keeps its last value and its
			// cached value.
			if (quoteChangedFlags.WasAskChanged)
				Ask = _symbolModel.Ask;

			if (quoteChangedFlags.WasBidChanged)
				Bid = _symbolModel.Bid;

			if (quoteChangedFlags.WasLowChanged)
				Low = _symbolModel.Low;

			if (quoteChangedFlags.WasHighChanged)
				High = _symbolModel.High;

			// Raised after the fields are updated, so handlers already read the new values.
			QuotesChanged.Raise(quoteChangedFlags);
		}

		public event Action<IQuoteChangedFlags> QuotesChanged;

		public Quote? Bid
		{
			get => _bid;
			private set
			{
				// A null quote is ignored, so the last known value is kept in both the field and
				// the cache.
				if (value is { } q)
				{
					_bid = q;
					_cacheService.UpdateBid(this, _bid.Value.Value);
				}
			}
		}

		public Quote? Ask
		{
			get => _ask;
			private set
			{
				if (value is { } q)
				{
					_ask = q;
					_cacheService.UpdateAsk(this, _ask.Value.Value);
				}
			}
		}

		public Quote? High
		{
			get => _high;
			private set
			{
				if (value is { } q)
				{
					_high = q;
					_cacheService.UpdateHigh(this, _high.Value.Value);
				}
			}
		}

		public Quote? Low
		{
			get => _low;
			private set
			{
				if (value is { } q)
				{
					_low = q;
					_cacheService.UpdateLow(this, _low.Value.Value);
				}
			}
		}
		public string Name => _symbolModel.Name;

		public IValueSourcePerDependency<PriceDeviation?> DailyChange { get; }

		/// <summary>
		/// Read from the value source on every access; nothing is stored in this object.
		/// </summary>
		public SymbolState SymbolState => _symbolStatusValueSource.Value.SymbolState;
		public event Action SymbolStateChanged;

		/// <summary>
		/// Reports Same until the symbol is ready, so a row never shows a stale trend before
		/// data is valid.
		/// </summary>
		public TrendDirection AskDirection => _symbolModel.IsReady ? _symbolModel.AskDirection : TrendDirection.Same;

		/// <summary>
		/// Raised both when the model's ask direction changes and when its readiness changes.
		/// </summary>
		public event Action AskDirectionChanged;

		public TrendDirection BidDirection => _symbolModel.IsReady ? _symbolModel.BidDirection : TrendDirection.Same;
		public event Action BidDirectionChanged;

		public DigitsInfo DigitsInfo => _symbolModel.DigitsInfo;
		public int SortOrder { get; set; }

		/// <summary>
		/// This item always has a live model, so the result is never null here.
		/// </summary>
		public ISymbol TryGetSymbolModel()
		{
			return _symbolModel;
		}

		/// <summary>
		/// Only the cache is refreshed; no event is raised for daily-change invalidation.
		/// </summary>
		private void OnDailyChangeInvalidated()
		{
			CacheDailyChange();
		}

		private void OnSymbolStatusChanged()
		{
			CacheSymbolStatus();
			SymbolStateChanged.Raise();
		}

		private void CacheSymbolStatus()
		{
			_cacheService.UpdateSymbolStatus(this, SymbolState);
		}

		private void CacheDailyChange()
		{
			// When the deviation is null, the cache keeps its previous pips and percentage values.
			if (DailyChange.Value is { } value)
			{
				var deviation = value;
				_cacheService.UpdateDailyChange(this, deviation.PriceDeviationInPips, deviation.PriceDeviationInPercentage);
			}
		}

		private void RaiseBidDirectionChanged()
		{
			BidDirectionChanged.Raise();
		}

		private void RaiseAskDirectionChanged()
		{
			AskDirectionChanged.Raise();
		}

		/// <summary>
		/// Handlers are detached from the model and value sources first. Then the two value sources
		/// created in the constructor are disposed. The symbol model was passed in and is not
		/// disposed.
		/// </summary>
		public void Dispose()
		{
			_symbolModel.QuotesChangedEvent.RemoveListener(this);
			_symbolModel.AskDirectionChanged -= RaiseAskDirectionChanged;
			_symbolModel.BidDirectionChanged -= RaiseBidDirectionChanged;
			_symbolModel.IsReadyChangedEvent.RemoveListener(this);
			DailyChange.Invalidated -= OnDailyChangeInvalidated;
			_symbolStatusValueSource.Invalidated -= OnSymbolStatusChanged;

			DailyChange.Dispose();
			_symbolStatusValueSource.Dispose();
		}
	}
}
