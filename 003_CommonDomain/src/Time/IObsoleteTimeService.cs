/*
 * Declares server time access, marked obsolete in favour of ITimeService, whose members return
 * nullable values instead.
 */
using System;

namespace Common.Domain.Time
{
    [Obsolete("Use ITimeService instead")]
    public interface IObsoleteTimeService
    {
        DateTime Future { get; }
        DateTime ServerUtcNow { get; }
        bool IsServerTimeAvailable { get; }
        DateTime GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo);
    }
}
