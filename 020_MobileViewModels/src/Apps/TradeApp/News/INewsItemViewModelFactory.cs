/*
 * Contract that maps one economic calendar item to a news list entry view model.
 */
using Common.Domain.EconomicCalendar;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
	public interface INewsItemViewModelFactory
	{
		INewsInfoViewModelBase Create(IEconomicCalendarItemInfo economicCalendarItemInfo);
	}
}
