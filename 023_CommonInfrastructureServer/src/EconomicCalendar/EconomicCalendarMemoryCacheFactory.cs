/*
 * Creates EconomicCalendarMemoryCache instances. Each one gets the validity span from the caller
 * and the ITimeService injected into this factory.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Time;
using Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache;

namespace Common.Infrastructure.Server.EconomicCalendar
{
    [Export(InstanceKind.Single, typeof(IEconomicCalendarMemoryCacheFactory))]
    public class EconomicCalendarMemoryCacheFactory : IEconomicCalendarMemoryCacheFactory
    {
        private readonly ITimeService _timeService;

        public EconomicCalendarMemoryCacheFactory(ITimeService timeService)
        {
            _timeService = timeService;
        }
        
        /// <summary>
        /// Every call returns a new cache, so two repositories never share cached data through this
        /// method.
        /// </summary>
        public IEconomicCalendarMemoryCache Create(TimeSpan cacheValidityTimeSpan)
        {
            return new EconomicCalendarMemoryCache(
                cacheValidityTimeSpan,
                _timeService);
        }
    }
}
