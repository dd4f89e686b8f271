/*
 * Single shared factory that stores the services every chart indicator sheet view model needs and
 * builds a new sheet view model for each chart context passed to Create. Only the chart context
 * varies per call; all other constructor arguments are the same injected instances each time.
 */
using Common.ViewModels.Collections;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    [Export(InstanceKind.Single, typeof (IChartIndicatorSheetViewModelFactory))]
    public class ChartIndicatorSheetViewModelFactory : IChartIndicatorSheetViewModelFactory
    {
        /// <summary>
        /// Kept as a factory rather than a colours view model and handed unchanged to each sheet
        /// view model; its type arguments are ChartSize, IThreadSafeChartContext and the colours
        /// view model interface.
        /// </summary>
        readonly IFactory<ChartSize, IThreadSafeChartContext, Colors.IMainThreadChartColorsViewModel>
            _mainThreadChartColorsViewModelFactory;
        readonly INavigationService _navigationService;
        readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;
        readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        readonly IIndicatorSheetItemViewModelFactory _viewModelFactory;

        public ChartIndicatorSheetViewModelFactory(
            IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService,
            IIndicatorSheetItemViewModelFactory viewModelFactory,
            INavigationService navigationService,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<ChartSize, IThreadSafeChartContext, Colors.IMainThreadChartColorsViewModel>
                mainThreadChartColorsViewModelFactory)
        {
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
            _viewModelFactory = viewModelFactory;
            _navigationService = navigationService;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _mainThreadChartColorsViewModelFactory = mainThreadChartColorsViewModelFactory;
        }

        /// <summary>
        /// Each call returns a fresh ChartIndicatorSheetViewModel bound to the given context,
        /// together with the shared services.
        /// </summary>
        public IChartIndicatorSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext)
        {
            return new ChartIndicatorSheetViewModel(_recentlyUsedIndicatorsService,
                _viewModelFactory, _navigationService, _viewModelCollectionFactory,
                _mainThreadChartColorsViewModelFactory, threadSafeChartContext);
        }
    }
}
