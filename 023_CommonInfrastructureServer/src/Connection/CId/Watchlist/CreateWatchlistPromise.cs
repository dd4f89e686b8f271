/*
 * Turns a pending create request into a promise of the resulting watchlist model. It listens both
 * to the request's completion and to the watchlist repository's Changed event. It completes with
 * success as soon as a watchlist with the given key is present. It completes with failure if the
 * request itself fails. Cleanup detaches both handlers.
 */
using System;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public class CreateWatchlistPromise : Promise<ValuePromiseResult<IDynamicWatchlistModel>>
    {
        private readonly IHubCloudWatchlistRepository _hubCloudWatchlistRepository;
        private readonly string _key;
        private readonly IPromise<ServerResult<HubCloudObjectVersion>> _promise;

        [Obsolete("Use async await instead")]
        public CreateWatchlistPromise(
            IPromise<ServerResult<HubCloudObjectVersion>> promise,
            string key,
            IHubCloudWatchlistRepository hubCloudWatchlistRepository)
        {
            _promise = promise;
            _key = key;
            _hubCloudWatchlistRepository = hubCloudWatchlistRepository;

            // Subscribing before the request completes means the watchlist can be picked up from a
            // repository change that arrives before or after the server reply.
            _hubCloudWatchlistRepository.Watchlists.Changed += OnWatchlistsChanged;
            _promise.Completed += OnRequestCompleted;
        }

        /// <summary>
        /// On success the repository is checked at once. If the key is not there yet, the promise
        /// waits for a later Changed event.
        /// </summary>
        private void OnRequestCompleted(ServerResult<HubCloudObjectVersion> result)
        {
            if (result.Succeed)
            {
                UpdateState();

                return;
            }

            RaiseCompleted(ValuePromiseResult.Fail<IDynamicWatchlistModel>());
        }

        private void OnWatchlistsChanged()
        {
            UpdateState();
        }

        /// <summary>
        /// Matches on Key only. The first watchlist with that key is returned.
        /// </summary>
        private void UpdateState()
        {
            var watchlist = _hubCloudWatchlistRepository.Watchlists.FirstOrDefault(x => x.Key == _key);

            if (watchlist != null)
            {
                RaiseCompleted(ValuePromiseResult.Success<IDynamicWatchlistModel>(watchlist));
            }
        }

        protected override void Cleanup()
        {
            _promise.Completed -= OnRequestCompleted;
            _hubCloudWatchlistRepository.Watchlists.Changed -= OnWatchlistsChanged;

            base.Cleanup();
        }
    }
}
