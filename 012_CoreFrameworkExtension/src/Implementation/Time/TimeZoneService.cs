/*
 * Serves as the single ITimeZoneService by forwarding both calls to TimeZoneInfo.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Core.Framework.Extension.Implementation.Time
{
    /// <summary>
    /// The system's own time zones; an unknown id throws TimeZoneNotFoundException.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITimeZoneService))]
    public sealed class TimeZoneService : ITimeZoneService
    {
        public TimeZoneInfo GetTimeZoneInfoById(string timeZoneId)
        {
            // A null id throws ArgumentNullException. An id that is found but holds invalid data
            // throws InvalidTimeZoneException.
            return TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        }

        public IEnumerable<TimeZoneInfo> GetSystemTimeZones()
        {
            // The framework caches this list until TimeZoneInfo.ClearCachedData is called.
            return TimeZoneInfo.GetSystemTimeZones();
        }
    }
}
