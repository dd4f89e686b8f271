/*
 * Holds shared economic calendar time spans built with integer extensions: a ten-minute cache
 * validity, a one-minute delay and span, a one-hour span, and three one-second delays.
 */
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.EconomicCalendar
{
    public class EconomicCalendarConstants
    {
        /// <summary>
        /// EconomicCalendarRepository gives this span to every per-asset cache it creates.
        /// </summary>
        public static readonly System.TimeSpan CacheValidityInterval = 10.Minutes();
        public static readonly System.TimeSpan ActualDataUpdateDelay = 1.Minute();
        public static readonly System.TimeSpan PartialEventsUpdateTimeSpan = 1.Minute();
        public static readonly System.TimeSpan RecentEventsTimeSpan = 1.Hour();
        public static readonly System.TimeSpan CurrentEventsUpdateDelay = 1.Second();
        public static readonly System.TimeSpan EventStatusUpdateDelay = 1.Second();
        public static readonly System.TimeSpan CalendarUpdateMinimalDelay = 1.Second();
    }
}
