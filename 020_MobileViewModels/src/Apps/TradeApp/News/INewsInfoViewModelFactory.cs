/*
 * Contract for building a news info view model, with a flag that toggles the day description.
 */
using Common.Domain.EconomicCalendar;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
	public interface INewsInfoViewModelFactory
	{
		INewsInfoViewModel Create(IEconomicEventInfo economicEventInfo, bool showDayDescription);
	}
}
