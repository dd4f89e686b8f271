/*
 * Calendar item that adds a date in user time.
 */
using System;

namespace Common.Domain.EconomicCalendar
{
	public interface IEconomicEventGroupInfo : IEconomicCalendarItemInfo
	{
		DateTime DateUserTime { get; }
	}
}
