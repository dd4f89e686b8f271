/*
 * Blotter item that wraps one economic calendar event's details.
 */
using Common.Domain.EconomicCalendar;

namespace Mobile.Domain.Blotter.Events
{
	public interface IEconomicCalendarBlotterItem: IBlotterItem
	{
		IEconomicEventInfo EventInfo { get; }
	}
}
