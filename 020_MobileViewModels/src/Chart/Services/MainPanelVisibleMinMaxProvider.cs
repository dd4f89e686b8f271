/*
 * Computes the price range the main chart panel must show, drawing on three sources: the visible
 * price bars, the last known range of a position, and the spot range. Each source is created by a
 * factory from the chart context when this provider is built. Calculate asserts the UI thread,
 * reads all three sources and merges them into one range that covers every source that returned a
 * value. Disposing this provider disposes the position provider.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMainPanelVisibleMinMaxProvider))]
    public class MainPanelVisibleMinMaxProvider : IMainPanelVisibleMinMaxProvider, IDisposable
    {
        private readonly IUIThreadPositionMinMaxProvider _positionMinMaxProvider;
        private readonly IPriceGraphVisibleMinMaxProvider _priceGraphVisibleMinMaxProvider;
        private readonly ISpotMinMaxProvider _spotMinMaxProvider;
        private readonly IViewPort _viewPort;

        public MainPanelVisibleMinMaxProvider(
            IChartContext chartContext,
            IFactory<IUIThreadReadOnlyDataManager, IThreadSafeChartContext, IPriceGraphVisibleMinMaxProvider> priceGraphVisibleMinMaxProviderFactory,
            IFactory<IChartContext, IUIThreadPositionMinMaxProvider> positionMinMaxProviderFactory,
            IFactory<IChartContext, ISpotMinMaxProvider> spotMinMaxProviderFactory)
        {
            _viewPort = chartContext.ViewPort;
            _priceGraphVisibleMinMaxProvider = priceGraphVisibleMinMaxProviderFactory.Create(chartContext.UIThreadDataManager, chartContext.ThreadSafeChartContext);
            _positionMinMaxProvider = positionMinMaxProviderFactory.Create(chartContext);
            _spotMinMaxProvider = spotMinMaxProviderFactory.Create(chartContext);
        }

        public MinMax? Calculate()
        {
            ThreadAssert.IsUI();

            // Price bars are read across the viewport, from its current X coordinate through
            // MaxVisibleIndex.
            var minMax1 = _priceGraphVisibleMinMaxProvider.Calculate(_viewPort.XCoordinate, _viewPort.MaxVisibleIndex);
            var minMax2 = _positionMinMaxProvider.GetLastKnownMinMax();
            var minMax3 = _spotMinMaxProvider.GetSpotMinMax();

            return GetMinMax(minMax1, minMax2, minMax3);
        }

        /// <summary>
        /// Merges any number of optional ranges into the smallest range containing all the non-null
        /// ones. Inputs (1, 5), null and (3, 8) give (1, 8).
        /// </summary>
        private static MinMax? GetMinMax(params MinMax?[] minMaxes)
        {
            double? minValue = null;
            double? maxValue = null;
            foreach (var minMax in minMaxes)
            {
                if (minMax == null)
                {
                    continue;
                }
                var (localMinValue, localMaxValue) = (minMax.Value.Min, minMax.Value.Max);
                // The first non-null range seeds both bounds, so on that pass Math.Min and
                // Math.Max just compare it with itself.
                if (minValue == null)
                {
                    minValue = localMinValue;
                }
                if (maxValue == null)
                {
                    maxValue = localMaxValue;
                }

                minValue = Math.Min(minValue.Value, localMinValue);
                maxValue = Math.Max(maxValue.Value, localMaxValue);
            }

            // Null only when every input was null. maxValue is set on the same pass as minValue,
            // so it is not null past this point.
            if (minValue == null)
            {
                return null;
            }

            return new MinMax(minValue.Value, maxValue!.Value);
        }

        public void Dispose()
        {
            _positionMinMaxProvider.Dispose();
        }
    }
}
