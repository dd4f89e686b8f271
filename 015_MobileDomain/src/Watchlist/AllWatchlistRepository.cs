/*
 * Keeps one resettable list of all watchlists and rebuilds it whenever the cloud watchlist source
 * or the popular-markets source raises one of its events. Until both sources report ready, the
 * list holds only the cached watchlist restored from saved state. Once both are ready, it holds
 * the popular-markets watchlist first, followed by the cloud watchlists in their current order.
 * The constructor fills the list once and then subscribes to four events, and Dispose detaches
 * those same four handlers.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Watchlist;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Domain.Watchlist
{
	[Export(InstanceKind.Single, typeof(IAllWatchlistRepository))]
	public class AllWatchlistRepository : IAllWatchlistRepository
	{

		private readonly CachedWatchlistModel _cachedWatchlist;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AllWatchlistRepository");
		private readonly IHubCloudWatchlistRepository _hubCloudWatchlistRepository;
		private readonly ResettableRepositoryItems<IWatchlistModel> _items;
		private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;

		public AllWatchlistRepository(
			IHubCloudWatchlistRepository hubCloudWatchlistRepository,
			IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
			CachedWatchlistModel cachedWatchlist)
		{
			_hubCloudWatchlistRepository = hubCloudWatchlistRepository;
			_popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
			_cachedWatchlist = cachedWatchlist;

			_items = new ResettableRepositoryItems<IWatchlistModel>();

			// The list is filled here so that Items already has content even if none of the events
			// below ever fires.
			RecreateItemsIfNeeded();

			_hubCloudWatchlistRepository.OrderChanged += RecreateItemsIfNeeded;
			_hubCloudWatchlistRepository.Ready += RecreateItemsIfNeeded;
			_hubCloudWatchlistRepository.Watchlists.Changed += RecreateItemsIfNeeded;
			_popularMarketsWatchlistRepository.Ready += RecreateItemsIfNeeded;
		}

		public IResettableRepositoryItems<IWatchlistModel> Items
		{
			get { return _items; }
		}

		private void RecreateItemsIfNeeded()
		{
			IEnumerable<IWatchlistModel> recreateCloudAndSyntheticWatchlists = TryRecreateCloudAndSyntheticWatchlists();
			_logger.Info("AllWatchlistRepository.ResetItems");
			_items.ResetItems(recreateCloudAndSyntheticWatchlists);
		}

		private IEnumerable<IWatchlistModel> TryRecreateCloudAndSyntheticWatchlists()
		{
			if (!_popularMarketsWatchlistRepository.IsReady || !_hubCloudWatchlistRepository.IsReady)
			{
				// If either source is not ready, the result is a one-element list holding only the
				// cached model, whatever the other source's state.
				return _cachedWatchlist.AsArray();
			}

			// The popular-markets model always comes first. Concat is deferred, so the cloud
			// watchlists are read only when the result is enumerated.
			return new IWatchlistModel[] { _popularMarketsWatchlistRepository.WatchlistModel }.Concat(_hubCloudWatchlistRepository.Watchlists);
		}

		public void Dispose()
		{
			_hubCloudWatchlistRepository.OrderChanged -= RecreateItemsIfNeeded;
			_hubCloudWatchlistRepository.Ready -= RecreateItemsIfNeeded;
			_hubCloudWatchlistRepository.Watchlists.Changed -= RecreateItemsIfNeeded;
			_popularMarketsWatchlistRepository.Ready -= RecreateItemsIfNeeded;
		}
	}
}
