/*
 * Keeps one memento per symbol name in the root memento's list, with a dictionary indexing that
 * list by name. Every update method looks up the item's memento by name, creating one from the
 * item's current digits and quotes on first use, and then overwrites one or two fields. Items is a
 * read-only view over the same list, so created mementos and Clear show through it. The list and
 * the dictionary must change together to stay consistent.
 */
namespace Mobile.Domain.Watchlist
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using Common.Domain;
	using Common.Domain.Symbols;
	using Common.Domain.Symbols.Quotes;

	[Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.Single, typeof(IWatchlistSymbolsCacheService), typeof(IWatchlistSymbolsCacheRepository))]
	public class WatchlistSymbolsCacheService : IWatchlistSymbolsCacheService, IWatchlistSymbolsCacheRepository
	{
		private readonly Dictionary<string, WatchlistSymbolMemento> _symbolNameToMementoMap;
		private readonly WatchlistSymbolsRootMemento _watchlistSymbolsRootMemento;

		public WatchlistSymbolsCacheService(WatchlistSymbolsRootMemento watchlistSymbolsRootMemento)
		{
			_watchlistSymbolsRootMemento = watchlistSymbolsRootMemento;

			// This wraps the list rather than copying it. If the root's Symbols property is later
			// reassigned, Items and the dictionary still refer to the old list.
			Items = new ReadOnlyCollection<WatchlistSymbolMemento>(_watchlistSymbolsRootMemento.Symbols);
			// ToDictionary throws if two stored mementos share a name or a name is null.
			_symbolNameToMementoMap = _watchlistSymbolsRootMemento.Symbols.ToDictionary(x => x.SymbolName, x => x);
		}

		public IEnumerable<WatchlistSymbolMemento> Items { get; }

		/// <summary>
		/// Both are cleared together so that the index never points at a memento that is no longer
		/// in the list.
		/// </summary>
		public void Clear()
		{
			_watchlistSymbolsRootMemento.Symbols.Clear();
			_symbolNameToMementoMap.Clear();
		}

		/// <summary>
		/// When a memento already exists, it is returned unchanged; the quotes passed here are only
		/// used to seed a new one.
		/// </summary>
		public WatchlistSymbolMemento GetMemento(ISymbol symbol)
		{
			return GetOrCreateMemento(symbol.Name, symbol.DigitsInfo, symbol.Ask, symbol.Bid, symbol.High, symbol.Low);
		}

		/// <summary>
		/// For example, the first UpdateBid for a name with no memento creates one from the item's
		/// current values and then sets Bid. Later calls find that same memento.
		/// </summary>
		public void UpdateBid(IWatchlistSymbolItem watchlistSymbolItem, decimal bid)
		{
			GetMemento(watchlistSymbolItem).Bid = bid;
		}

		public void UpdateAsk(IWatchlistSymbolItem watchlistSymbolItem, decimal ask)
		{
			GetMemento(watchlistSymbolItem).Ask = ask;
		}

		public void UpdateHigh(IWatchlistSymbolItem watchlistSymbolItem, decimal high)
		{
			GetMemento(watchlistSymbolItem).High = high;
		}

		public void UpdateLow(IWatchlistSymbolItem watchlistSymbolItem, decimal low)
		{
			GetMemento(watchlistSymbolItem).Low = low;
		}

		public void UpdateSortOrder(IWatchlistSymbolItem watchlistSymbolItem, int sortOrder)
		{
			GetMemento(watchlistSymbolItem).SortOrder = sortOrder;
		}

		public void UpdateDailyChange(IWatchlistSymbolItem watchlistSymbolItem, decimal priceDeviationInPips, decimal priceDeviationInPercentage)
		{
			var watchlistSymbolMemento = GetMemento(watchlistSymbolItem);
			watchlistSymbolMemento.DailyChangeInPips = priceDeviationInPips;
			watchlistSymbolMemento.DailyChangeInPercentage = priceDeviationInPercentage;
		}

		public void UpdateSymbolStatus(IWatchlistSymbolItem watchlistSymbolItem, SymbolState symbolState)
		{
			GetMemento(watchlistSymbolItem).SymbolState = symbolState;
		}

		private WatchlistSymbolMemento GetMemento(IWatchlistSymbolItem watchlistSymbolItem)
		{
			return GetOrCreateMemento(watchlistSymbolItem.Name, watchlistSymbolItem.DigitsInfo, watchlistSymbolItem.Ask, watchlistSymbolItem.Bid, watchlistSymbolItem.High, watchlistSymbolItem.Low);
		}

		private WatchlistSymbolMemento CreateAndAddSymbolMemento(string symbolName, DigitsInfo digitsInfo, Quote? ask, Quote? bid, Quote? high, Quote? low)
		{
			var symbolMemento = new WatchlistSymbolMemento(symbolName, digitsInfo.Digits, digitsInfo.PipPosition, ask, bid, high, low);

			// Indexer assignment instead of Add, so the dictionary cannot throw here. The memento
			// goes into the index first and then the persisted list.
			_symbolNameToMementoMap[symbolName] = symbolMemento;
			_watchlistSymbolsRootMemento.Symbols.Add(symbolMemento);

			return symbolMemento;
		}

		private WatchlistSymbolMemento GetOrCreateMemento(string symbolName, DigitsInfo digitsInfo, Quote? ask, Quote? bid, Quote? high, Quote? low)
		{
			return _symbolNameToMementoMap.TryGetValue(symbolName, out var symbolMemento)
				? symbolMemento
				: CreateAndAddSymbolMemento(symbolName, digitsInfo, ask, bid, high, low);
		}
	}
}
