/*
 * Turns incoming spot quotes into chart events. Each quote is given a time, matched to a loaded
 * symbol and compared with the cached last quote for that symbol; if it differs, it is raised as
 * LiveQuoteReceived. Each time bar carried in the quote is then translated and raised as
 * LiveTimeBarReceived when a close price can be found. The per-symbol cache is cleared whole when
 * the live trend-bar subscription manager's readiness changes, and per symbol through Cleanup.
 * Dispose detaches the two handlers the constructor attaches.
 */
namespace Common.Infrastructure.Server.ChartSource
{
	using System;
	using Common.Domain.ChartSource;
	using Common.Domain.Repositories;
	using Common.Domain.Symbols;
	using Common.Domain.Symbols.Quotes;
	using Common.Domain.Time;
	using Common.Domain.TrendBars;
	using Common.Infrastructure.Server.Trendbars;
	using Common.Infrastructure.Server.Trendbars.Translators;
	using Core.Container.Attributes;
	using Core.Framework.Extension.Extensions;
	using Core.Framework.Extension.Time;

    /// <summary>
    /// Single, so the last-quote cache is shared by every chart of a symbol.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IChartSourceLiveDataProvider))]
	public class ChartSourceLiveDataProvider : IChartSourceLiveDataProvider
	{
		/// <summary>
		/// Last quote per symbol id, keyed by id rather than name; a bid or ask missing from a new
		/// quote is taken from here.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<long, ChartQuote> _lastQuotes;
		private readonly ILiveTrendBarSubscriptionManager _liveTrendBarSubscriptionManager;
		private readonly ILoadedSymbolStorage _loadedSymbolStorage;
		private readonly IProtoTrendBarTranslator _protoTrendBarTranslator;
		private readonly IQuoteClosePriceProvider _quoteClosePriceProvider;
		private readonly IQuotesUpdatingService _quotesUpdatingService;
		private readonly ITimeService _timeService;

		public ChartSourceLiveDataProvider(IQuotesUpdatingService quotesUpdatingService
			, ITimeService timeService
			, ILoadedSymbolStorage loadedSymbolStorage
			, ILiveTrendBarSubscriptionManager liveTrendBarSubscriptionManager
			, IProtoTrendBarTranslator protoTrendBarTranslator
			, IQuoteClosePriceProvider quoteClosePriceProvider)
		{
			_quotesUpdatingService = quotesUpdatingService;
			_timeService = timeService;
			_loadedSymbolStorage = loadedSymbolStorage;
			_liveTrendBarSubscriptionManager = liveTrendBarSubscriptionManager;
			_protoTrendBarTranslator = protoTrendBarTranslator;
			_quoteClosePriceProvider = quoteClosePriceProvider;
			_lastQuotes = new();
			_quotesUpdatingService.BeforeQuotesChanged += OnBeforeQuotesChanged;
			_liveTrendBarSubscriptionManager.IsReadyChanged += OnLiveTrendBarSubscriptionManagerIsReadyChanged;
		}

		public event Action<string, ChartQuote>? LiveQuoteReceived;
		public event Action<LiveTimeBarReceivedEventArgs>? LiveTimeBarReceived;

		public void Cleanup(string symbolName)
		{
			var symbolModel = _loadedSymbolStorage.TryGetLoadedSymbolByName(symbolName);
			if (symbolModel is null)
				return;

			_lastQuotes.Remove(symbolModel.Id);
		}

		private void OnLiveTrendBarSubscriptionManagerIsReadyChanged()
		{
			// Emptying the cache makes the next quote for every symbol compare as new, so it is
			// raised again.
			_lastQuotes.Clear();
		}

		private void OnBeforeQuotesChanged(ISpotQuote spotQuote)
		{
			// A timestamp sent with the quote is in Unix milliseconds and takes priority; without
			// one the service's current server time is used.
			var time = spotQuote.Timestamp is { } timestamp
				? UnixTimeFormatHelper.GetDateTimeFromMilliseconds(timestamp)
				: _timeService.ServerUtcNow;
			// A quote with no usable time is dropped entirely, and its time bars are not
			// processed.
			if (time is null)
				return;

			// IsTrustedServerTime is true only when the time came from the quote itself rather
			// than from the local time service.
			var quote = new ChartQuote(time.Value,
				(double?)spotQuote.Bid,
				(double?)spotQuote.Ask,
				spotQuote.Timestamp.HasValue
			);

			// Quotes for symbols not in the loaded storage are ignored, time bars included.
			var symbol = _loadedSymbolStorage.TryGetLoadedSymbolById(spotQuote.SymbolId);
			if (symbol is null)
				return;

			// Listeners receive the incoming quote, not the merged one, so they can see a null
			// side. For example, with cached bid 1.1 and ask 1.2, a quote with no bid and ask 1.3
			// is cached as 1.1/1.3 but raised as null/1.3.
			if (!_lastQuotes.TryGetValue(spotQuote.SymbolId, out var lastQuote) || !lastQuote.Equals(quote))
			{
				// пришел квотик по символу, надо записать и передать дальше по принадлежности
				lastQuote = new(quote.Time, quote.Bid ?? lastQuote.Bid, quote.Ask ?? lastQuote.Ask, quote.IsTrustedServerTime);
				_lastQuotes[spotQuote.SymbolId] = lastQuote;
				LiveQuoteReceived?.Raise(symbol.Name, quote);
			}

			// Time bars are handled even when the quote itself matched the cache and raised
			// nothing.
			foreach (var timeBar in spotQuote.TimeBars)
				RaiseLiveTimeBarReceivedIfNeeded(spotQuote, symbol, timeBar);
		}

		private void RaiseLiveTimeBarReceivedIfNeeded(ISpotQuote spotQuote, ISymbol symbolModel, ISpotQuoteTimeBar spotQuoteTimeBar)
		{
			// Without a close price the bar is skipped silently.
			if (!_quoteClosePriceProvider.TryGetClosePrice(spotQuote, symbolModel, out var closePrice))
				return;

			// Prices are scaled with the symbol's digit count, and the close price is passed in
			// for the current bar.
			var timeBar = _protoTrendBarTranslator.Translate(spotQuoteTimeBar, symbolModel.DigitsInfo.Digits, closePrice);
			LiveTimeBarReceived?.Raise(new(symbolModel.Name, spotQuoteTimeBar.Period, timeBar));
		}

		public void Dispose()
		{
			_liveTrendBarSubscriptionManager.IsReadyChanged -= OnLiveTrendBarSubscriptionManagerIsReadyChanged;
			_quotesUpdatingService.BeforeQuotesChanged -= OnBeforeQuotesChanged;
		}
	}
}
