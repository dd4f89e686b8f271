/*
 * Base class for indicator rows in the add-indicator list. It exposes the name and last-access
 * timestamp from the metadata, plus a select command. When the limit service allows it, selecting
 * adds the indicator to the chart settings, reports it to analytics, marks it as recently used,
 * and then calls the subclass hook. Dispose releases the command once, and a repeated call is
 * reported to the dev-fail service.
 */
using System;
using Core.Framework.Extension.Application;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public abstract class IndicatorItemViewModelBase : ViewModel, IIndicatorItemViewModelBase
    {
        private readonly IMainThreadChartSettingsService _chartSettingsService;
        private readonly IDevFailService _devFailService;
        private readonly IIndicatorAnalyticService _indicatorAnalyticService;
        private readonly IIndicatorLimitService _indicatorLimitService;
        private readonly IndicatorMetadata _metadata;
        private readonly IRecentlyUsedIndicatorsService _recentlyUsedIndicatorsService;
        private readonly string _symbolName;
        private bool _disposed;

        protected IndicatorItemViewModelBase(IndicatorMetadata metadata,
                                             string symbolName,
                                             IMainThreadChartSettingsService chartSettingsService,
                                             IIndicatorLimitService indicatorLimitService,
                                             IIndicatorAnalyticService indicatorAnalyticService,
                                             IRecentlyUsedIndicatorsService recentlyUsedIndicatorsService,
                                             IDevFailService devFailService)
        {
            _metadata = metadata;
            _symbolName = symbolName;
            _chartSettingsService = chartSettingsService;
            _indicatorLimitService = indicatorLimitService;
            _indicatorAnalyticService = indicatorAnalyticService;
            _recentlyUsedIndicatorsService = recentlyUsedIndicatorsService;
            _devFailService = devFailService;
            // The command is owned by this instance and is released in Dispose.
            SelectCommand = new MobileRelayCommand(Select);
        }

        public string Name => _metadata.Name;
        public long TimeStamp => _metadata.LastAccessTimestamp;
        public IMobileCommand SelectCommand { get; }

        protected abstract void OnIndicatorAdded();

        private void Select()
        {
            // When the limit is reached, only the warning is shown. Nothing is added or tracked,
            // and OnIndicatorAdded is not called.
            if (!_indicatorLimitService.CanAddIndicator(_metadata))
            {
                _indicatorLimitService.ShowWarning();
                return;
            }

            _chartSettingsService.AddIndicator(_metadata);
            _indicatorAnalyticService.TrackIndicatorAdded(_metadata.Name, _symbolName);
            // Marking is done by name. The recently-used service resolves the metadata from the
            // registry itself, updates its timestamp, and raises OrderChanged.
            _recentlyUsedIndicatorsService.MarkAsUsed(_metadata.Name);

            // The hook runs only after the add, analytics and recently-used steps have all run.
            OnIndicatorAdded();
        }

        public void Dispose()
        {
            // A second Dispose reports through the dev-fail service and returns without disposing
            // the command again.
            if (_disposed)
            {
                _devFailService.FailIfNeeded("CTXM-9487 Double dispose is prohibited for " + GetType().Name);
                return;
            }

            _disposed = true;
            SelectCommand.Dispose();
        }
    }
}
