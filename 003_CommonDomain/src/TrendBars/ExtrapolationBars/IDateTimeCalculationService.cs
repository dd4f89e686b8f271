/*
 * Maps bar indexes to open times and back with interpolation; the index lookup is nullable and can
 * round.
 */
using System;

namespace Common.Domain.TrendBars.ExtrapolationBars
{
    public interface IDateTimeCalculationService
    {
        int? GetIndexByInterpolatedOpenTime(DateTime dateTime);
        int? GetIndexByInterpolatedOpenTime(DateTime dateTime, RoundedTo roundedTo);
        DateTime GetInterpolatedOpenTime(int index);
        DateTime GetOpenTime(int index);
    }
}
