/*
 * Converts a DateTimeFilter preset into a concrete DateTimeInterval and also reports readiness.
 */
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar.TimeFilter;

namespace Common.Domain.EconomicCalendar
{
    public interface IDateTimeFilterToIntervalService : IReadyStatusProviderExtended
    {
        DateTimeInterval GetInterval(DateTimeFilter dateTimeFilter);
    }
}
