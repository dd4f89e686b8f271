using Common.Domain.Extensions;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.Symbol
{
    /// <summary>
    /// A symbol's weekly trading intervals in its schedule time zone, with that zone's base offset and its offset at ServerTimeInUtc.
    /// </summary>
    [Serializable]
    public class TradingSessionData
    {
        public TradingSessionData(TimeSpanInterval[] tradingIntervals, TimeSpan timeTableBaseUtcOffset, DateTime serverTimeInUtc, TimeSpan scheduleTimeUtcOffset)
        {
            TradingIntervals = tradingIntervals;
            TimeTableBaseUtcOffset = timeTableBaseUtcOffset;
            ServerTimeInUtc = serverTimeInUtc;
            ScheduleTimeUtcOffset = scheduleTimeUtcOffset;
        }

        public TimeSpanInterval[] TradingIntervals { get; }

        public TimeSpan TimeTableBaseUtcOffset { get; }

        public DateTime ServerTimeInUtc { get; }

        public TimeSpan ScheduleTimeUtcOffset { get; }
    }
}
