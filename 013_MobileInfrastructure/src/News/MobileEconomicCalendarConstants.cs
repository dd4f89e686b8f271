/*
 * Bounds of the news search window in minutes: one day ahead, 15 minutes back.
 */
namespace Mobile.Infrastructure.News
{
    public class MobileEconomicCalendarConstants
    {
        public const int IntervalInMinutesForNewsInFuture = 1_440;
        public const int IntervalInMinutesForNewsInPast = 15;
    }
}
