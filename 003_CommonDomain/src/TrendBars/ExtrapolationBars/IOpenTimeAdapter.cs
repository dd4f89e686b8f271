/*
 * Index and open-time lookups over a bar series, with its record count and chart frame period.
 */
using System;
using Common.Domain.ChartFrames;

namespace Common.Domain.TrendBars.ExtrapolationBars
{
    public interface IOpenTimeAdapter
    {
        int RecordCount { get; }
        int GetIndexByOpenTime(DateTime dateTime);
        DateTime GetDateTimeByIndex(int index);
        ChartFramePeriod ChartFramePeriod { get; }
    }
}
