/*
 * Closed date-time range with inclusive point and range containment and an overlap test; nothing
 * checks that From precedes To.
 */
using System;

namespace Common.Domain.EconomicCalendar.TimeFilter
{
    public struct DateTimeInterval
    {
        public DateTimeInterval(DateTime from, DateTime to)
        {
            From = from;
            To = to;
        }

        public DateTime From { get; }
        public DateTime To { get; }

        public bool Contains(DateTime value)
        {
            return value >= From && value <= To;
        }

        public bool Contains(DateTimeInterval other)
        {
            return other.From >= From && other.To <= To;
        }

        public bool HasIntersectionWith(DateTimeInterval other)
        {
            // Covers every overlap case: an endpoint of other lies inside this, or this starts
            // inside other. Example: this is 10:00–12:00 and other is 09:00–13:00; neither end of
            // other is inside, but 10:00 is inside other, so the result is true. Ranges touching
            // at 12:00 also count.
            return Contains(other.From) || Contains(other.To) || other.Contains(From);
        }
    }
}
