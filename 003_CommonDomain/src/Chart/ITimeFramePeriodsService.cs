/*
 * Computes chart date ranges: an initial start per ChartFramePeriod, an initial end, and a start
 * for a period worked back from a given end date.
 */
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;
using System;

namespace Common.Domain.Chart
{
    public interface ITimeFramePeriodsService : IReadyStatusProvider
    {
        DateTime GetInitialStartDateFor(ChartFramePeriod chartFramePeriod);

        DateTime GetInitialEndDate();

        DateTime GetStartDateByEndDate(ChartFramePeriod chartFramePeriod, DateTime endDate);
    }
}
