/*
 * Contract for showing a dialog that asynchronously returns the chosen date-time filter, wrapped
 * in a dialog result.
 */
using System.Threading.Tasks;
using Common.Domain.EconomicCalendar.TimeFilter;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	public interface ISelectNewsFilterDialogService
	{
		Task<DialogResult<DateTimeFilter>> Show();
	}
}
