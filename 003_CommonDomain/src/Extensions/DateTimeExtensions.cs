using System;
using Common.Domain.TrendBars;

namespace Common.Domain.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The bar key of a time that is not split further: the time with offset 0.
        /// </summary>
        public static DateTimeKey ToDateTimeWithZeroOffset(this DateTime dateTime)
        {
            return new DateTimeKey(dateTime, 0);
        }
    }
}
