/*
 * An immutable pair of times whose Includes treats both ends as inside, so a time equal to From or
 * To counts; when From is later than To, no time is included.
 */
using System;
using System.Diagnostics;

namespace Core.Framework.Extension.DateTimeRange
{
    [DebuggerDisplay("{From}-{To}")]
    public struct DateTimeRange
    {
        public DateTimeRange(DateTime from, DateTime to)
        {
            From = from;
            To = to;
        }

        public DateTime From { get; }
        public DateTime To { get; }

        public bool Includes(DateTime dateTime)
        {
            return From <= dateTime && dateTime <= To;
        }
    }
}
