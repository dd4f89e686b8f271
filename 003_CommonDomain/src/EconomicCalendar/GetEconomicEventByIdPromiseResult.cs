/*
 * Outcome of fetching one economic event by id; success carries the event, failure carries none,
 * and both set the PromiseResult success flag.
 */
using Common.Domain.Promises;

namespace Common.Domain.EconomicCalendar
{
    public class GetEconomicEventByIdPromiseResult : PromiseResult
    {
        /// <summary>
        /// Private so the two factory methods are the only way to build one, and a failure is
        /// always paired with a null EventInfo.
        /// </summary>
        private GetEconomicEventByIdPromiseResult(bool succeed, IEconomicEventInfo eventInfo) : base(succeed)
        {
            EventInfo = eventInfo;
        }

        public IEconomicEventInfo EventInfo { get; }

        public static GetEconomicEventByIdPromiseResult CreateSuccess(IEconomicEventInfo economicEventInfo)
        {
            return new GetEconomicEventByIdPromiseResult(true, economicEventInfo);
        }

        public static GetEconomicEventByIdPromiseResult CreateFailure()
        {
            return new GetEconomicEventByIdPromiseResult(false, null);
        }
    }
}
