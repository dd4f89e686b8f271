/*
 * Holds one watchlist entry. It starts with an item built from a stored memento and swaps in an
 * item built from the server symbol model once the symbol repository is ready and the lookup by
 * name succeeds. Each readiness change cancels the previous lookup token and starts a new lookup.
 * The replacement keeps the old item's sort order, disposes the old item and raises
 * SymbolItemChanged. The factory only passes its shared dependencies into each new wrapper.
 * Disposal marks the wrapper, unsubscribes, cancels any pending lookup and disposes the current
 * item.
 */
namespace Mobile.Domain.Watchlist
{
	using System;

	using Common.Domain.Extensions;
	using Common.Domain.Promises;
	using Common.Domain.Symbols;
	using Common.Domain.Symbols.Promises;
	using Core.Container.Attributes;
	using Core.Framework.Extension.Cancellation;
	using Core.Framework.Extension.Exceptions;
	using Core.Framework.Extension.Extensions;

	public class WatchlistSymbolWrapper : IWatchlistSymbolWrapper, IDisposable
	{
		private readonly string _symbolName;
		private readonly ISymbolRepository _symbolRepository;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly IWatchlistSymbolItemFactory _watchlistSymbolItemFactory;
		/// <summary>
		/// Set by Dispose so that a later readiness event starts no new lookup.
		/// </summary>
		private bool _isDisposed;
		private IWatchlistSymbolItem _watchlistSymbolItem;
		/// <summary>
		/// Token of the current lookup, cancelled before it is replaced on each readiness event.
		/// </summary>
		private IPrivateCancellationToken _cancellationToken;

		public WatchlistSymbolWrapper(
			WatchlistSymbolMemento memento,
			IWatchlistSymbolItemFactory watchlistSymbolItemFactory,
			ISymbolRepository symbolRepository,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_watchlistSymbolItemFactory = watchlistSymbolItemFactory;
			_symbolRepository = symbolRepository;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;

			_symbolName = memento.SymbolName;

			_symbolRepository.IsReadyChanged += OnSymbolRepositoryReadyChanged;

			// The cached item is exposed until a server model arrives.
			IWatchlistSymbolItem cachedSymbol = _watchlistSymbolItemFactory.CreateCachedSymbol(memento);
			_watchlistSymbolItem = cachedSymbol;

			// Called directly so that a repository that is already ready starts the lookup without
			// waiting for an event.
			OnSymbolRepositoryReadyChanged();
		}

		public event Action SymbolItemChanged;

		public IWatchlistSymbolItem WatchlistSymbolItem
		{
			get
			{
				return _watchlistSymbolItem;
			}
			private set
			{
				_watchlistSymbolItem = value;
				// Every assignment raises the event, even when the same item is set again.
				SymbolItemChanged.Raise();
			}
		}

		private void OnSymbolRepositoryReadyChanged()
		{
			if (_isDisposed || _symbolRepository.IsNotReady())
			{
				return;
			}

			// Cancels the earlier lookup first, so an older request is not left running beside the
			// new one.
			CancelAndDisposeToken();
			_cancellationToken = _privateCancellationTokenFactory.Create();

			ISymbolRepository symbolRepositoryCached = _symbolRepository;

			symbolRepositoryCached
				.GetSymbolModelByName(_symbolName, _cancellationToken.PublicToken)
				.OnSuccess(
					x =>
					{
						SetServerModel(x.SymbolModel);
					});
		}

		private void SetServerModel(ISymbol symbolModel)
		{
			symbolModel.NotNull("symbolModel");

			// The old item is disposed before its SortOrder is read below, so reading SortOrder
			// must still work on a disposed item.
			DisposeModel();

			IWatchlistSymbolItem serverSymbol = _watchlistSymbolItemFactory.CreateServerSymbol(symbolModel);
			// Carrying the sort order over keeps the entry in place when server data replaces
			// cached data; an item at order 3 stays at 3.
			int sortOrder = WatchlistSymbolItem.SortOrder;
			serverSymbol.SortOrder = sortOrder;
			WatchlistSymbolItem = serverSymbol;
		}

		private void CancelAndDisposeToken()
		{
			// The null-conditional means the first call, made before any token exists, does
			// nothing.
			_cancellationToken?.Cancel();
			_cancellationToken = null;
		}

		private void DisposeModel()
		{
			_watchlistSymbolItem.Dispose();
		}

		public void Dispose()
		{
			// The flag is set first so that a readiness event arriving during teardown returns
			// early.
			_isDisposed = true;

			_symbolRepository.IsReadyChanged -= OnSymbolRepositoryReadyChanged;

			CancelAndDisposeToken();
			DisposeModel();
		}
	}

	[Export(InstanceKind.Single, typeof(IWatchlistSymbolWrapperFactory))]
	public class WatchlistSymbolWrapperFactory : IWatchlistSymbolWrapperFactory
	{
		private readonly ISymbolRepository _symbolRepository;
		private readonly IWatchlistSymbolItemFactory _watchlistSymbolItemFactory;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

		public WatchlistSymbolWrapperFactory(
			ISymbolRepository symbolRepository,
			IWatchlistSymbolItemFactory watchlistSymbolItemFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_symbolRepository = symbolRepository;
			_watchlistSymbolItemFactory = watchlistSymbolItemFactory;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		/// <summary>
		/// Each call builds a new wrapper that subscribes to the repository at once, so callers
		/// must dispose it to unsubscribe.
		/// </summary>
		public IWatchlistSymbolWrapper Create(WatchlistSymbolMemento memento)
		{
			return new WatchlistSymbolWrapper(memento, _watchlistSymbolItemFactory, _symbolRepository, _privateCancellationTokenFactory);
		}
	}
}
