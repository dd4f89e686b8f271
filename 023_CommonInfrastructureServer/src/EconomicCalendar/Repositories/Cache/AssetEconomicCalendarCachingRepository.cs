/*
 * Serves economic calendar events for one asset. It answers from an in-memory cache when allowed
 * and otherwise loads through the events loader. On a load, it fetches the interval the cache
 * suggests, stores that whole batch, and returns only the events inside the requested interval
 * along with the cache's expiration time. A loader that is not ready, a failed load and a rejected
 * store are all reported as a failure result.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.TimeFilter;
using Common.Infrastructure.Server.EconomicCalendar.Loader;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    public class AssetEconomicCalendarCachingRepository : IAssetEconomicCalendarCachingRepository
    {
        /// <summary>
        /// The loader takes an array of assets, so the single asset name is wrapped once at
        /// construction.
        /// </summary>
        private readonly string[] _assets;
        private readonly IEconomicCalendarEventsLoader _economicCalendarEventsLoader;
        private readonly IEconomicCalendarMemoryCache _economicCalendarMemoryCache;

        public AssetEconomicCalendarCachingRepository(
            string assetName,
            TimeSpan cacheValidityTimeSpan,
            IEconomicCalendarEventsLoader economicCalendarEventsLoader,
            IEconomicCalendarMemoryCacheFactory economicCalendarMemoryCacheFactory)
        {
            _economicCalendarEventsLoader = economicCalendarEventsLoader;
            _economicCalendarMemoryCache = economicCalendarMemoryCacheFactory.Create(cacheValidityTimeSpan);
            _assets = new string[] {assetName};
        }

        public async Task<LoadingEconomicCalendarResult> GetAsync(
            DateTimeInterval interval,
            bool tryFindInCache,
            IPublicCancellationToken cancellationToken)
        {
            if (!_economicCalendarEventsLoader.IsReady)
            {
                return LoadingEconomicCalendarResult.CreateFailure();
            }
            
            // When tryFindInCache is false the lookup is skipped, but the freshly loaded data is
            // still stored below.
            if (tryFindInCache && _economicCalendarMemoryCache.TryGetData(
                    interval, 
                    out var data, 
                    out var expirationDateTime))
            {
                return LoadingEconomicCalendarResult.CreateSuccess(
                    data, 
                    expirationDateTime);
            }

            // The cache picks what to load, which may be wider than the interval asked for.
            var requestInterval = _economicCalendarMemoryCache.GetOptimalIntervalForRequest(interval);
            
            var result = await _economicCalendarEventsLoader.LoadAsync(
                requestInterval, 
                _assets, 
                cancellationToken);

            if (!result.Succeed)
            {
                return LoadingEconomicCalendarResult.CreateFailure();
            }
                
            var loadedEvents = result.Events;

            // If the store is rejected, the whole call fails even though events were loaded.
            if (!_economicCalendarMemoryCache.TryStoreData(
                requestInterval, 
                loadedEvents, 
                out var storedExpirationDateTime))
            {
                return LoadingEconomicCalendarResult.CreateFailure();
            }

            // Narrows the events back to the caller's interval, because the loaded range may be
            // wider.
            var filteredData = loadedEvents.FilterCollection(info => interval.Contains(info.UtcDateTime));
            
            return LoadingEconomicCalendarResult.CreateSuccess(
                filteredData, 
                storedExpirationDateTime);
        }
    }
}
