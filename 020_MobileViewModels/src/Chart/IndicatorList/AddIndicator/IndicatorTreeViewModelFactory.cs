/*
 * Holds the shared services the add-indicator tree needs and passes them to each new item and
 * group view model. Callers therefore supply only the metadata, symbol name, group title, expanded
 * flag and items. Every call builds a new instance and nothing is cached. Items are
 * AddIndicatorItemViewModel objects, and groups are AddIndicatorGroupViewModel objects that
 * receive the relay command factory.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    [Export(InstanceKind.Single, typeof(IIndicatorTreeViewModelFactory))]
    public class IndicatorTreeViewModelFactory : IIndicatorTreeViewModelFactory
    {
        private readonly IMainThreadChartSettingsService _chartSettingsService;
        private readonly ICloseTopViewModelService _closeTopViewModelService;
        private readonly IDevFailService _devFailService;
        private readonly IIndicatorAnalyticService _indicatorAnalyticService;
        private readonly IIndicatorLimitService _indicatorLimitService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;

        public IndicatorTreeViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory,
                                             IMainThreadChartSettingsService chartSettingsService,
                                             IIndicatorLimitService indicatorLimitService,
                                             ICloseTopViewModelService closeTopViewModelService,
                                             IIndicatorAnalyticService indicatorAnalyticService,
                                             IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService,
                                             IDevFailService devFailService)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _chartSettingsService = chartSettingsService;
            _indicatorLimitService = indicatorLimitService;
            _closeTopViewModelService = closeTopViewModelService;
            _indicatorAnalyticService = indicatorAnalyticService;
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
            _devFailService = devFailService;
        }

        public IIndicatorItemViewModelBase CreateItemViewModel(IndicatorMetadata metadata, string symbolName)
        {
            // The close-top service goes to the item subclass in addition to the services the base
            // constructor takes.
            return new AddIndicatorItemViewModel(metadata, symbolName, _chartSettingsService, _indicatorLimitService,
                _indicatorAnalyticService, _recentlyUsedIndicatorsService, _closeTopViewModelService, _devFailService);
        }

        public IAddIndicatorGroupViewModel CreateGroupViewModel(string name, bool isExpanded, IIndicatorItemViewModelBase[] items)
        {
            // The items array is passed on as given, so the caller decides the order, such as name
            // order or newest first.
            return new AddIndicatorGroupViewModel(name, isExpanded, items, _mobileRelayCommandFactory);
        }
    }
}
