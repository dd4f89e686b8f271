/*
 * Maps the server's day-of-week enum onto System.DayOfWeek one case at a time, so the result does
 * not depend on the two enums' numeric values.
 */
using System;
using Core.Connection.Protobuf.Server.Common;

namespace Core.Connection.Protobuf.Server.Extensions
{
    public static class ProtoDayOfWeekExtensions
    {
        /// <summary>
        /// NONE, and any value the server adds later, gives null.
        /// </summary>
        public static DayOfWeek? ToNullableDayOfWeek(this ProtoDayOfWeek protoDayOfWeek)
        {
            // The mapping goes by name, not by cast, because DayOfWeek counts from Sunday = 0. For
            // example, SUNDAY always gives DayOfWeek.Sunday, whatever number ProtoDayOfWeek gives
            // it.
            switch (protoDayOfWeek)
            {
                case ProtoDayOfWeek.MONDAY:
                    return DayOfWeek.Monday;
                case ProtoDayOfWeek.TUESDAY:
                    return DayOfWeek.Tuesday;
                case ProtoDayOfWeek.WEDNESDAY:
                    return DayOfWeek.Wednesday;
                case ProtoDayOfWeek.THURSDAY:
                    return DayOfWeek.Thursday;
                case ProtoDayOfWeek.FRIDAY:
                    return DayOfWeek.Friday;
                case ProtoDayOfWeek.SATURDAY:
                    return DayOfWeek.Saturday;
                case ProtoDayOfWeek.SUNDAY:
                    return DayOfWeek.Sunday;
                default:
                    return null;
            }
        }
    }
}
