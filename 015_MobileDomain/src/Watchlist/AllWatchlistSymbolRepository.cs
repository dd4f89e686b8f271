/*
 * Collects the symbols from every cloud watchlist together with the popular-market symbols into
 * one filtered collection. It raises Changed whenever a contributing source changes its ready
 * state or its contents, or when any cloud watchlist reports changed symbols. It listens to each
 * cloud watchlist, attaching as watchlists are added and detaching as they are removed.
 * TryGetSymbolsAsync waits until all four sources are ready, then reads the names and asks the
 * symbol repository for the matching models. Dispose removes the same listeners and handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Async;

namespace Mobile.Domain.Watchlist
{
	[Export(InstanceKind.Single, typeof(IAllWatchlistSymbolRepository))]
	public class AllWatchlistSymbolRepository : IAllWatchlistSymbolRepository, ISymbolsChangedEventListener
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AllWatchlistSymbolRepository");
		private readonly ILazyPopularLightSymbolRepository _lazyPopularLightSymbolRepository;
		private readonly IPopularMarketsPerCountryRepository _popularMarketsPerCountryRepository;
		private readonly IHubCloudWatchlistRepository _hubCloudWatchlistRepository;
		private readonly ISymbolRepository _symbolRepository;

		public AllWatchlistSymbolRepository(
			IPopularMarketsPerCountryRepository popularMarketsPerCountryRepository,
			ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository,
			ISymbolRepository symbolRepository,
			IHubCloudWatchlistRepository hubCloudWatchlistRepository
		)
		{
			_popularMarketsPerCountryRepository = popularMarketsPerCountryRepository;
			_lazyPopularLightSymbolRepository = lazyPopularLightSymbolRepository;
			_symbolRepository = symbolRepository;
			_hubCloudWatchlistRepository = hubCloudWatchlistRepository;

			_lazyPopularLightSymbolRepository.IsReadyChanged += RaiseChanged;
			_popularMarketsPerCountryRepository.IsReadyChanged += RaiseChanged;
			_lazyPopularLightSymbolRepository.EnabledSymbols.Changed += RaiseChanged;
			_hubCloudWatchlistRepository.IsReadyChanged += RaiseChanged;
			_hubCloudWatchlistRepository.Watchlists.Changed += RaiseChanged;
			_hubCloudWatchlistRepository.Watchlists.ItemsAdded += SubscribeForWatchlistsSymbolsChanged;
			_hubCloudWatchlistRepository.Watchlists.ItemsRemoved += UnsubscribeFromWatchlistsSymbolsChanged;

			// Watchlists that already exist get a listener here only if the cloud source is ready
			// at construction; watchlists added later arrive through ItemsAdded.
			if (_hubCloudWatchlistRepository.IsReady)
			{
				SubscribeForWatchlistsSymbolsChanged(_hubCloudWatchlistRepository.Watchlists);
			}
		}

		public async Task<IReadOnlyCollection<ISymbol>> TryGetSymbolsAsync(IPublicCancellationToken cancellationToken)
		{
			// The load is requested before the wait below, which also waits for this lazy source
			// to become ready.
			_lazyPopularLightSymbolRepository.LoadPopularSymbolsIfNeeded();
			await ReadyStatusAsyncAwaiter.ReadyAsync(cancellationToken, new IReadyStatusProvider[]
			{
				_lazyPopularLightSymbolRepository, _hubCloudWatchlistRepository, _symbolRepository, _popularMarketsPerCountryRepository
			});
			var popularMarketSymbolNames = GetPopularMarketSymbolNames();
			// Union drops duplicate names, so a symbol found in both places is requested once. For
			// example, watchlist names {A, B} and popular names {B, C} give {A, B, C}.
			var allSymbolNames = GetWatchListSymbolNames().Union(popularMarketSymbolNames);
			var getSeveralSymbolModelsPromiseResult = await _symbolRepository.GetSeveralSymbolModelsByNames(allSymbolNames, cancellationToken);

			// Only the Other error returns an empty result. Any other error value falls through,
			// and the returned models are still filtered and used.
			if (getSeveralSymbolModelsPromiseResult.Error == GetSymbolError.Other)
			{
				return new ISymbol[0];
			}

			// The second lambda keeps only symbols that are enabled and not archived.
			var list = getSeveralSymbolModelsPromiseResult.SymbolModels
				.SelectArray(model => model, s => s.IsEnabled && !s.IsArchived);

			return list;
		}

		public event Action Changed;

		/// <summary>
		/// Watchlists this instance listens to call this method. The key is ignored, and any symbol
		/// change becomes a plain Changed event.
		/// </summary>
		public void OnSymbolsChanged(string key)
		{
			RaiseChanged();
		}

		/// <summary>
		/// Names from the per-country source take priority. Only when that source returns null or
		/// no names does this fall back to the names of the enabled light popular symbols.
		/// </summary>
		private IEnumerable<string> GetPopularMarketSymbolNames()
		{
			IEnumerable<string> symbolNames = _popularMarketsPerCountryRepository.GetSymbolNames();
			if (symbolNames == null || !symbolNames.Any())
			{
				symbolNames = _lazyPopularLightSymbolRepository.EnabledSymbols.Select(s => s.Name);
			}
			return symbolNames;
		}

		private void RaiseChanged()
		{
			Changed.Raise();
		}

		private IEnumerable<string> GetWatchListSymbolNames()
		{
			return _hubCloudWatchlistRepository.Watchlists.SelectMany(watchlistModel => watchlistModel.Symbols);
		}

		private void SubscribeForWatchlistsSymbolsChanged(IEnumerable<IDynamicWatchlistModel> watchlists)
		{
			foreach (var watchlist in watchlists)
			{
				watchlist.SymbolsChangedEvent.AddListener(this, true);
			}
		}

		private void UnsubscribeFromWatchlistsSymbolsChanged(IEnumerable<IDynamicWatchlistModel> watchlists)
		{
			foreach (var watchlist in watchlists)
			{
				watchlist.SymbolsChangedEvent.RemoveListener(this);
			}
		}

		public void Dispose()
		{
			// Listeners are removed from the watchlists held at this moment, before the collection
			// and ready handlers are detached.
			UnsubscribeFromWatchlistsSymbolsChanged(_hubCloudWatchlistRepository.Watchlists);

			_lazyPopularLightSymbolRepository.IsReadyChanged -= RaiseChanged;
			_popularMarketsPerCountryRepository.IsReadyChanged -= RaiseChanged;
			_lazyPopularLightSymbolRepository.EnabledSymbols.Changed -= RaiseChanged;
			_hubCloudWatchlistRepository.IsReadyChanged -= RaiseChanged;
			_hubCloudWatchlistRepository.Watchlists.Changed -= RaiseChanged;
			_hubCloudWatchlistRepository.Watchlists.ItemsAdded -= SubscribeForWatchlistsSymbolsChanged;
			_hubCloudWatchlistRepository.Watchlists.ItemsRemoved -= UnsubscribeFromWatchlistsSymbolsChanged;
		}
	}
}
