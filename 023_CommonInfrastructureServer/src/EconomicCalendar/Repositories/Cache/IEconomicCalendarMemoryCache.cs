/*
 * Stores and retrieves arrays of event info by time interval.
 */
using System;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.TimeFilter;

namespace Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    public interface IEconomicCalendarMemoryCache
    {
        /// <summary>
        /// Follows the Try pattern: the bool reports success, and an out parameter returns the
        /// expiration time.
        /// </summary>
        bool TryStoreData(DateTimeInterval interval, IEconomicEventInfo[] events, out DateTime cacheExpirationDateTime);

        /// <summary>
        /// Also a Try method, so the events and expiration out values are meaningful only when it
        /// returns true.
        /// </summary>
        bool TryGetData(DateTimeInterval interval, out IEconomicEventInfo[] events, out DateTime expirationDateTime);

        DateTimeInterval GetOptimalIntervalForRequest(DateTimeInterval desiredInterval);
    }
}
