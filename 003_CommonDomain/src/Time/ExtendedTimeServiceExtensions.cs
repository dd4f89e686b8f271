/*
 * Nullable-aware overloads of UtcToUserTime for both the obsolete and the current user time
 * service interfaces.
 */
using System;

namespace Common.Domain.Time
{
    public static class ExtendedTimeServiceExtensions
    {
        public static DateTime? UtcToUserTime(this IObsoleteUserTimeService timeService, DateTime? utcTime)
        {
            // A missing time short-circuits to null, so the service is only asked to convert real
            // values.
            if (!utcTime.HasValue)
            {
                return null;
            }

            return timeService.UtcToUserTime(utcTime.Value);
        }

        public static DateTime? UtcToUserTime(this IUserTimeService timeService, DateTime? utcTime)
        {
            if (!utcTime.HasValue)
            {
                return null;
            }

            return timeService.UtcToUserTime(utcTime.Value);
        }
    }
}
