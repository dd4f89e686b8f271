/*
 * Shows a single choice dialog under the localized period prompt, listing the offered date time
 * filters by their display names, and passes the dialog result back to the caller.
 */
using Common.Domain.EconomicCalendar.TimeFilter;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	/// <summary>
	/// Registered as a single instance, so the filter list is built once.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ISelectNewsFilterDialogService))]
	public class SelectNewsFilterDialogService : ISelectNewsFilterDialogService
	{
		private readonly IDialogService _dialogService;

		/// <summary>
		/// The enum values that have a label in ToDisplayName, in declaration order (TodayAndTomorrow
		/// has none and is not offered).
		/// </summary>
		private static readonly DateTimeFilter[] _allFilters =
			EnumExtensions.GetValues<DateTimeFilter>().Where(filter => filter != DateTimeFilter.TodayAndTomorrow).ToArray();

		public SelectNewsFilterDialogService(IDialogService dialogService)
		{
			_dialogService = dialogService;
		}

		public Task<DialogResult<DateTimeFilter>> Show()
		{
			// The first offered filter is always preselected, whichever filter the timeline is
			// currently using.
			return _dialogService.ShowSingleChoiceItemsDialogAsync(MobileStrings.ChoosePeriod, _allFilters, _allFilters.First(), filter => filter.ToDisplayName());
		}
	}
}
