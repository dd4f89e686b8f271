/*
 * Builds AssetEconomicCalendarCachingRepository instances that share the events loader and memory
 * cache factory held here. Its readiness follows the events loader through the base class, and
 * EconomicCalendarRepository passes this factory to its own base. So that repository is ready only
 * when the loader is too.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Application.Ready;
using Common.Infrastructure.Server.EconomicCalendar.Loader;

namespace Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    [Export(InstanceKind.Single, typeof(IAssetEconomicCalendarCachingRepositoryFactory))]
    public class AssetEconomicCalendarCachingRepositoryFactory : ReadyStatusWrapper, IAssetEconomicCalendarCachingRepositoryFactory
    {
        private readonly IEconomicCalendarEventsLoader _economicCalendarEventsLoader;
        private readonly IEconomicCalendarMemoryCacheFactory _economicCalendarMemoryCacheFactory;

        public AssetEconomicCalendarCachingRepositoryFactory(
            IEconomicCalendarEventsLoader economicCalendarEventsLoader,
            IEconomicCalendarMemoryCacheFactory economicCalendarMemoryCacheFactory)
            : base(economicCalendarEventsLoader)
        {
            _economicCalendarEventsLoader = economicCalendarEventsLoader;
            _economicCalendarMemoryCacheFactory = economicCalendarMemoryCacheFactory;
        }
        
        /// <summary>
        /// Each call makes a new repository with a new memory cache of the given validity. Callers
        /// must keep the instance to reuse its cache.
        /// </summary>
        public IAssetEconomicCalendarCachingRepository Create(
            string assetName, 
            TimeSpan cacheValidityTimeSpan)
        {
            return new AssetEconomicCalendarCachingRepository(
                assetName,
                cacheValidityTimeSpan,
                _economicCalendarEventsLoader,
                _economicCalendarMemoryCacheFactory);
        }
    }
}
