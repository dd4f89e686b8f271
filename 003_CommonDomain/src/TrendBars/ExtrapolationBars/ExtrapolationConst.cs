/*
 * Holds bar index and open-time bounds for extrapolation; the DateTime bounds are static UTC
 * fields because DateTime values cannot be const.
 */
using System;

namespace Common.Domain.TrendBars.ExtrapolationBars
{
    public class ExtrapolationConst
    {
        public const int MaxBarIndex = 2100000000;
        public const int MinBarIndex = -2100000000;

        public static DateTime MaxBarOpenTime = new DateTime(9998, 12, 31, 0, 0, 0, DateTimeKind.Utc);
        public static DateTime MinBarOpenTime = new DateTime(2, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
