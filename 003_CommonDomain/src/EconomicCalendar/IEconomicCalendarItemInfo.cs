namespace Common.Domain.EconomicCalendar
{
	/// <summary>
	/// An item of the economic calendar timeline: an event or the date heading a group of events.
	/// </summary>
	public interface IEconomicCalendarItemInfo
	{
	}
}
