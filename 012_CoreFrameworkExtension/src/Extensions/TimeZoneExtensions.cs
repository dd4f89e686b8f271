/*
 * Returns the zone's offset at the current instant, so the result reflects any daylight saving in
 * force now rather than the standard offset.
 */
using System;

namespace Core.Framework.Extension.Extensions
{
    public static class TimeZoneExtensions
    {
        public static TimeSpan GetUtcOffset(this TimeZoneInfo timeZone)
        {
            var universalTime = new DateTimeOffset(DateTime.UtcNow, TimeSpan.Zero);

            return universalTime.ToOffset(timeZone.GetUtcOffset(universalTime)).Offset;
        }
    }
}
