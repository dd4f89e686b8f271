/*
 * Marks an event's date as today, tomorrow or neither.
 */
namespace Common.Domain.EconomicCalendar
{
    public enum EconomicEventDateType
    {
        None,

        Today,

        Tomorrow
    }
}
