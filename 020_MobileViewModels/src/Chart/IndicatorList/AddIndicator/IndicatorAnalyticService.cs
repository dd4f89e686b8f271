/*
 * Turns an added indicator into an analytics event that also carries the chart's current frame
 * period and plot type. As a single shared instance, it reads both values on every call rather
 * than storing them.
 */
using Common.Domain.Analytic;
using Common.Domain.ChartFrames;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    [Export(InstanceKind.Single, typeof (IIndicatorAnalyticService))]
    public class IndicatorAnalyticService : IIndicatorAnalyticService
    {
        readonly IAnalyticService _analyticService;
        readonly IChartFramePeriodContext _chartFramePeriodContext;
        readonly IMainThreadChartSettingsService _chartSettingsService;

        public IndicatorAnalyticService(IMainThreadChartSettingsService chartSettingsService,
            IChartFramePeriodContext chartFramePeriodContext, IAnalyticService analyticService)
        {
            _chartSettingsService = chartSettingsService;
            _chartFramePeriodContext = chartFramePeriodContext;
            _analyticService = analyticService;
        }

        /// <summary>
        /// Callers pass only the two names and the rest is read from the injected services; one
        /// call produces one IndicatorAddedEvent with the symbol, the current period, the current
        /// plot type and the indicator name.
        /// </summary>
        public void TrackIndicatorAdded(string indicatorName, string symbolName)
        {
            ChartFramePeriod chartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
            ChartPlotType chartPlotType = _chartSettingsService.PlotType;
            _analyticService.Track(new IndicatorAddedEvent(symbolName, chartFramePeriod, chartPlotType, indicatorName));
        }
    }
}
