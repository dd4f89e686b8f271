/*
 * Builds the vertical transformation for the main price panel from the merged visible price range.
 * When tick volume is switched on, a fixed share of the panel height goes to the volume part, and
 * only the remaining height is scaled to prices.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMainPanelYTransformationCalculationService))]
    public class MainPanelYTransformationCalculationService : IMainPanelYTransformationCalculationService, IDisposable
    {
        private readonly IChartContext _chartContext;
        private readonly IMainPanelVisibleMinMaxProvider _visibleMinMaxProvider;
        private readonly IYTransformationCalculationService _yTransformationCalculationService;

        public MainPanelYTransformationCalculationService(
            IChartContext chartContext,
            IFactory<IChartContext, IMainPanelVisibleMinMaxProvider> visibleMinMaxProviderFactory,
            IYTransformationCalculationService yTransformationCalculationService)
        {
            _chartContext = chartContext;
            _yTransformationCalculationService = yTransformationCalculationService;
            _visibleMinMaxProvider = visibleMinMaxProviderFactory.Create(_chartContext);
        }

        public IYTransformation Calculate(double heightInPixels)
        {
            var showVolume = _chartContext.ThreadSafeChartContext.ChartOptionContext.UiThreadValue.HasFlag(ChartOption.TickVolume);
            var volumePanelRatio = showVolume ? ChartConstants.TickVolumePartFromMainPanelHeight : 0;
            // With a volume share r, a panel of height h scales prices over h*(1-r). With volume
            // off, r is 0 and the full height is used.
            var actualChartHeight = heightInPixels * (1 - volumePanelRatio);

            // With no records or no usable height, the default transformation is returned and the
            // range provider is not consulted.
            if (_chartContext.UIThreadDataManager.RecordCount == 0 || actualChartHeight <= 0)
            {
                return YTransformation.Default();
            }

            var minMax = _visibleMinMaxProvider.Calculate();
            var verticalPadding = actualChartHeight * ChartConstants.TrendBarsVerticalOffsetPercentage;
            // Padding is a fixed percentage of the price height. When volume is shown, the top
            // padding is zero while the other padding argument keeps the full value.
            var topVerticalPadding = showVolume ? 0 : verticalPadding;

            return _yTransformationCalculationService.Calculate(minMax, actualChartHeight, verticalPadding, topVerticalPadding);
        }

        public void Dispose()
        {
            _visibleMinMaxProvider.Dispose();
        }
    }
}
