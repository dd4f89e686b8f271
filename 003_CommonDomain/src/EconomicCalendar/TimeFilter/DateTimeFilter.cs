/*
 * Preset time ranges for calendar queries, from all time to next week.
 */
namespace Common.Domain.EconomicCalendar.TimeFilter
{
    public enum DateTimeFilter
    {
        All,

        LastWeek,

        Yesterday,

        Today,

        Tomorrow,

        TodayAndTomorrow,

        ThisWeek,

        NextWeek
    }
}
