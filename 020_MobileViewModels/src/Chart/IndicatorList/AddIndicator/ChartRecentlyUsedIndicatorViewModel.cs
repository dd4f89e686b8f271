/*
 * Item view model for indicators offered in a chart's indicator sheet. It shares all adding
 * behaviour with IndicatorItemViewModelBase and also holds that chart's thread-safe context and a
 * colors view model. After an indicator is added, it clears the chart's selected sheet rather than
 * closing a page.
 */
using Core.Framework.Extension.Application;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public class ChartRecentlyUsedIndicatorViewModel : IndicatorItemViewModelBase, IChartRecentlyUsedIndicatorViewModel
    {
        readonly IThreadSafeChartContext _threadSafeChartContext;

        public ChartRecentlyUsedIndicatorViewModel(IndicatorMetadata metadata, string symbolName,
            IMainThreadChartSettingsService chartSettingsService, IIndicatorLimitService indicatorLimitService,
            IIndicatorAnalyticService indicatorAnalyticService, IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService,
            IThreadSafeChartContext threadSafeChartContext, IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
            IDevFailService devFailService)
            : base(metadata, symbolName, chartSettingsService, indicatorLimitService,
                  indicatorAnalyticService, recentlyUsedIndicatorsService, devFailService)
        {
            _threadSafeChartContext = threadSafeChartContext;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        /// <summary>
        /// Exposed unchanged as passed to the constructor; this class never reads it itself.
        /// </summary>
        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        protected override void OnIndicatorAdded()
        {
            // Setting SelectedSheet.None on the shared chart context is how this item reacts to an
            // added indicator, whereas AddIndicatorItemViewModel closes its page instead.
            _threadSafeChartContext.SelectedSheetContext.SetValue(SelectedSheet.None);
        }
    }
}
