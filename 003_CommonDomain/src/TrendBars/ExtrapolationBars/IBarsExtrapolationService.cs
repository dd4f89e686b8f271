/*
 * Converts between bar dates and bar indexes, relative to a given start index and start date.
 */
using System;

namespace Common.Domain.TrendBars.ExtrapolationBars
{
    public interface IBarsExtrapolationService
    {
        int GetBarIndex(DateTime searchBarDate, int startBarIndex, DateTime startDateUtc);
        DateTime GetBarOpenTime(int searchBarIndex, int startBarIndex, DateTime startDateUtc);
    }
}
