/*
 * Single shared factory for the items shown in a chart's indicator sheet. It keeps the five
 * services that are the same for every item and, on each call, combines them with the per-chart
 * context and colours view model to produce a ChartRecentlyUsedIndicatorViewModel.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    [Export(InstanceKind.Single, typeof (IIndicatorSheetItemViewModelFactory))]
    public class IndicatorSheetItemViewModelFactory : IIndicatorSheetItemViewModelFactory
    {
        readonly IMainThreadChartSettingsService _chartSettingsService;
        readonly IDevFailService _devFailService;
        readonly IIndicatorAnalyticService _indicatorAnalyticService;
        readonly IIndicatorLimitService _indicatorLimitService;
        readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;

        public IndicatorSheetItemViewModelFactory(IMainThreadChartSettingsService chartSettingsService,
            IIndicatorLimitService indicatorLimitService, IIndicatorAnalyticService indicatorAnalyticService,
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService, IDevFailService devFailService)
        {
            _chartSettingsService = chartSettingsService;
            _indicatorLimitService = indicatorLimitService;
            _indicatorAnalyticService = indicatorAnalyticService;
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
            _devFailService = devFailService;
        }

        /// <summary>
        /// The caller supplies the metadata and symbol name per item; the chart context is the one
        /// the created item sets to SelectedSheet.None once an indicator is added, and the colours
        /// view model is passed through for the item to expose.
        /// </summary>
        public IChartRecentlyUsedIndicatorViewModel CreateItemViewModel(IndicatorMetadata metadata, string symbolName,
            IThreadSafeChartContext threadSafeChartContext, Colors.IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            return new ChartRecentlyUsedIndicatorViewModel(metadata, symbolName, _chartSettingsService,
                _indicatorLimitService, _indicatorAnalyticService, _recentlyUsedIndicatorsService,
                threadSafeChartContext, mainThreadChartColorsViewModel, _devFailService);
        }
    }
}
