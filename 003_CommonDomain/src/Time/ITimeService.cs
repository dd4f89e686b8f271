/*
 * Declares server time with ready status; every value is nullable, so callers must handle the case
 * where server time is unavailable.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Time
{
    public interface ITimeService : IReadyStatusProvider
    {
        DateTime? Future { get; }
        DateTime? ServerUtcNow { get; }
        DateTime? GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo);
    }
}
