/*
 * Promise outcome carrying calendar items; unlike the other results, its constructor is public, so
 * any flag and array pair can be built.
 */
using Common.Domain.Promises;

namespace Common.Domain.EconomicCalendar
{
    public class TimeLineNewsPromiseResult : PromiseResult
    {
        public TimeLineNewsPromiseResult(bool succeed, IEconomicCalendarItemInfo[] news) : base(succeed)
        {
            News = news;
        }

        public IEconomicCalendarItemInfo[] News { get; }
    }
}
