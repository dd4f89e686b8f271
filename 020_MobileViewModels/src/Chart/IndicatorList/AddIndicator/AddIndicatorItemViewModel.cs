/*
 * Item view model for the add-indicator page that reuses all of IndicatorItemViewModelBase and
 * changes only what happens after an indicator is added: it closes the AddIndicatorViewModel page
 * through the close-top service.
 */
using Core.Framework.Extension.Application;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public class AddIndicatorItemViewModel : IndicatorItemViewModelBase
    {
        readonly ICloseTopViewModelService _closeTopViewModelService;

        public AddIndicatorItemViewModel(IndicatorMetadata metadata, string symbolName,
            IMainThreadChartSettingsService chartSettingsService, IIndicatorLimitService indicatorLimitService,
            IIndicatorAnalyticService indicatorAnalyticService, IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService,
            ICloseTopViewModelService closeTopViewModelService, IDevFailService devFailService)
            : base(metadata, symbolName, chartSettingsService, indicatorLimitService, indicatorAnalyticService, recentlyUsedIndicatorsService, devFailService)
        {
            _closeTopViewModelService = closeTopViewModelService;
        }

        /// <summary>
        /// Overrides the base hook; the page is named by its type, AddIndicatorViewModel, which
        /// ties this item to that page, while ChartRecentlyUsedIndicatorViewModel overrides the
        /// same hook to clear the selected sheet instead.
        /// </summary>
        protected override void OnIndicatorAdded()
        {
            _closeTopViewModelService.CloseTopViewModel(typeof (AddIndicatorViewModel));
        }
    }
}
