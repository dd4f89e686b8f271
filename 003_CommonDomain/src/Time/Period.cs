/*
 * Immutable date range whose ends are also exposed as milliseconds since 1970, computed from the
 * dates on every read.
 */
using System;

using Core.Framework.Extension.Time;

namespace Common.Domain.Time
{
    public class Period : IPeriod
    {
        /// <summary>
        /// Any pair is accepted; nothing requires FromDate to come before ToDate.
        /// </summary>
        public Period(DateTime fromDate, DateTime toDate)
        {
            FromDate = fromDate;
            ToDate = toDate;
        }

        public DateTime FromDate { get; }

        public long FromTimestamp => UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(FromDate);

        public DateTime ToDate { get; }

        public long ToTimestamp => UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(ToDate);
    }
}
