using System;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// One trading session of a symbol, from its start to its end time of day.
    /// </summary>
    public class MarketSession
    {
        public MarketSession(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; }

        public DateTime End { get; }

        public override string ToString()
        {
            return $"{Start:HH:mm:ss}-{End:HH:mm:ss}";
        }
    }
}
