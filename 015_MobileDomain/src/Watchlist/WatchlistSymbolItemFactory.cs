/*
 * Builds watchlist items in two ways, both sharing the single cache service. One is a cached item
 * rebuilt from a stored memento without a live symbol. The other is a server item that wraps a
 * live symbol model and keeps that symbol's memento up to date.
 */
namespace Mobile.Domain.Watchlist
{
	using Common.Domain.Symbols;
	using Common.Domain.Symbols.Quotes.ValueSources;
	using Common.Domain.Symbols.SymbolStatus.Factories;
	using Core.Container.Attributes;

	[Export(InstanceKind.Single, typeof(IWatchlistSymbolItemFactory))]
	public class WatchlistSymbolItemFactory : IWatchlistSymbolItemFactory
	{
		private readonly IWatchlistSymbolsCacheService _watchlistSymbolsCacheService;
		private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
		private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;

		public WatchlistSymbolItemFactory(IWatchlistSymbolsCacheService watchlistSymbolsCacheService,
			ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
			IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory)
		{
			_watchlistSymbolsCacheService = watchlistSymbolsCacheService;
			_symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
			_priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
		}

		/// <summary>
		/// Each stored field is passed positionally, so the argument order must match the
		/// CachedWatchlistSymbolItem constructor.
		/// </summary>
		public IWatchlistSymbolItem CreateCachedSymbol(WatchlistSymbolMemento memento)
		{
			return new CachedWatchlistSymbolItem(memento.SymbolName,
				memento.SymbolState,
				memento.Digits,
				memento.PipPosition,
				memento.DailyChangeInPips,
				memento.DailyChangeInPercentage,
				memento.High,
				memento.Low,
				memento.Bid,
				memento.Ask,
				memento.SortOrder);
		}

		/// <summary>
		/// Each call creates a new item that subscribes to the symbol's events, so the caller has
		/// to dispose it to detach them.
		/// </summary>
		public IWatchlistSymbolItem CreateServerSymbol(ISymbol symbolModel)
		{
			return new ServerWatchlistSymbolItem(symbolModel, _symbolStatusValueSourceFactory, _priceDeviationValueSourceFactory, _watchlistSymbolsCacheService);
		}
	}
}
