/*
 * An immutable pair of DateTimeKey bounds; the constructor stores them as given and does not check
 * that From is not after To.
 */
using Common.Domain.Extensions;

namespace Common.Domain.TrendBars
{
    [System.Diagnostics.DebuggerDisplay("{From}-{To}")]
public struct DateTimeKeyRange
    {
        public DateTimeKey From { get; private set; }
        
        public DateTimeKey To { get; private set; }

        public DateTimeKeyRange(DateTimeKey from, DateTimeKey to) : this()
        {
            From = from;
            To = to;
        }
    }
}
