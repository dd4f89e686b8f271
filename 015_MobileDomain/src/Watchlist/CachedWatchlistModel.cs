/*
 * Presents the saved last-selected watchlist as a read-only watchlist model. The key and name come
 * from one memento and the symbol names from another, and both are read again on every access.
 */
using System;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;

namespace Mobile.Domain.Watchlist
{
	[Export(InstanceKind.PerDependency, typeof(CachedWatchlistModel))]
	public class CachedWatchlistModel : IWatchlistModel
	{
		private readonly WatchlistSymbolsRootMemento _watchlistSymbolMemento;
		private readonly LastSelectedWatchlistMemento _lastSelectedWatchlistMemento;

		public CachedWatchlistModel(
			WatchlistSymbolsRootMemento watchlistSymbolMemento,
			LastSelectedWatchlistMemento lastSelectedWatchlistMemento
		)
		{
			_watchlistSymbolMemento = watchlistSymbolMemento;
			_lastSelectedWatchlistMemento = lastSelectedWatchlistMemento;
		}

		public string Key
		{
			get { return _lastSelectedWatchlistMemento.SelectedWatchlistKey; }
		}

		public string Name
		{
			get { return _lastSelectedWatchlistMemento.SelectedWatchlistName; }
		}

		/// <summary>
		/// Builds a new array from the memento's symbol entries on every read.
		/// </summary>
		public string[] Symbols
		{
			get
			{
				return _watchlistSymbolMemento.Symbols
					.Select(memento => memento.SymbolName)
					.ToArray();
			}
		}

		public bool IsEditable
		{
			get { return false; }
		}

		/// <summary>
		/// A new event object is returned on every read, so a listener added through one read is
		/// not held by the next read.
		/// </summary>
		public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent
		{
			get { return new Event<ISymbolsChangedEventListener>(); }
		}

		public event Action SortOrderChanged;
	}
}
