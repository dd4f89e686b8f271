/*
 * Contract for adding a day description to a time string for a given user date-time.
 */
using Common.Domain.Application.Ready;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
	public interface IDayDescriptionService : IReadyStatusProviderExtended
	{
		string AddDayDescription(System.DateTime userDateTime, string timeString);
	}
}
