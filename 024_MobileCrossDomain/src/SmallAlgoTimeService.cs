using System;

namespace Mobile.CrossDomain
{
    /// <summary>
    /// Converts between UTC and the time zone the algo declares; an algo that declares none runs
    /// in UTC.
    /// </summary>
    public class SmallAlgoTimeService : ISmallAlgoTimeService
    {
        public SmallAlgoTimeService(string timeZoneId)
        {
            AlgoTimeZone = timeZoneId == null ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        }

        public TimeZoneInfo AlgoTimeZone { get; }

        public DateTime AlgoTimeToUtc(DateTime algoTime)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(algoTime, DateTimeKind.Unspecified), AlgoTimeZone);
        }

        public DateTime UtcToAlgoTime(DateTime timeInUtcTimeZone)
        {
            var algoTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(timeInUtcTimeZone, DateTimeKind.Utc), AlgoTimeZone);
            return DateTime.SpecifyKind(algoTime, DateTimeKind.Unspecified);
        }
    }
}
