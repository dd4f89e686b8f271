/*
 * Builds an economic calendar memory cache for a caller-supplied validity time span.
 */
using System;
using Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache;

namespace Common.Infrastructure.Server.EconomicCalendar
{
    public interface IEconomicCalendarMemoryCacheFactory
    {
        IEconomicCalendarMemoryCache Create(TimeSpan cacheValidityTimeSpan);
    }
}
