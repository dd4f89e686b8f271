/*
 * Readable, writable chart frame period with a PeriodChanged event.
 */
using System;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart
{
    public interface IChartFramePeriodPersistenceService
    {
        ChartFramePeriod Period { get; set; }

        event Action PeriodChanged;
    }
}
