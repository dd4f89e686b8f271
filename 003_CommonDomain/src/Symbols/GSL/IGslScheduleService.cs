/*
 * Returns the multiplier a GSL schedule gives for a specific date and time.
 */
using System;

namespace Common.Domain.Symbols.GSL
{
    public interface IGslScheduleService
    {
        decimal GetMultiplier(GSLSchedule gslSchedule, DateTime dateTime);
    }
}
