/*
 * Serializable, mutable pair of start and end TimeSpans; the this() call zero-initializes the
 * struct so its auto-properties can be set in the constructor.
 */
using System;

namespace Common.Domain.Extensions
{
    [Serializable]
    public struct TimeSpanInterval
    {
        public TimeSpanInterval(TimeSpan start, TimeSpan end) : this()
        {
            Start = start;
            End = end;
        }

        public TimeSpan Start { get; set; }
        public TimeSpan End { get; set; }
    }
}
