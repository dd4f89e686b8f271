/*
 * Declares a time range given both as dates and as numeric timestamps.
 */
using System;

namespace Common.Domain.Time
{
    public interface IPeriod
    {
        DateTime FromDate { get; }
        long FromTimestamp { get; }
        DateTime ToDate { get; }
        long ToTimestamp { get; }
    }
}
