/*
 * Outcome of loading the economic calendar: on success, an array of events plus an expiration
 * DateTime supplied by the caller; on failure, neither.
 */
using System;
using Common.Domain.Promises;

namespace Common.Domain.EconomicCalendar
{
    public class LoadingEconomicCalendarResult : PromiseResult
    {
        private LoadingEconomicCalendarResult(bool succeed, IEconomicEventInfo[] events, DateTime expirationDateTime) : base(succeed)
        {
            ExpirationDateTime = expirationDateTime;
            Events = events;
        }

        public IEconomicEventInfo[] Events { get; }
        public DateTime ExpirationDateTime { get; }

        public static LoadingEconomicCalendarResult CreateFailure()
        {
            // Failure leaves Events null and ExpirationDateTime at default(DateTime), which is
            // DateTime.MinValue, so callers must check the success flag before reading either.
            return new LoadingEconomicCalendarResult(false, null, default(DateTime));
        }

        public static LoadingEconomicCalendarResult CreateSuccess(IEconomicEventInfo[] events, DateTime expirationDateTime)
        {
            return new LoadingEconomicCalendarResult(true, events, expirationDateTime);
        }
    }
}
