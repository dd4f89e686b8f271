/*
 * Finds the lowest and highest price across the visible bars, from the start coordinate's bar
 * index through maxVisibleIndex inclusive. For plot types reported as close-only, both bounds come
 * from the Close series. Otherwise the maximum comes from High and the minimum from Low. NaN
 * values are skipped, and if either bound finds no number the result is null.
 */
using System;
using Common.Domain.DataSeries;
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(Mobile.ViewModels.Chart.Services.IPriceGraphVisibleMinMaxProvider))]
    public class PriceGraphVisibleMinMaxProvider : IPriceGraphVisibleMinMaxProvider
    {
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly IUIThreadReadOnlyDataManager _uiThreadReadOnlyDataManager;

        public PriceGraphVisibleMinMaxProvider(IUIThreadReadOnlyDataManager uiThreadReadOnlyDataManager, IThreadSafeChartContext threadSafeChartContext)
        {
            _uiThreadReadOnlyDataManager = uiThreadReadOnlyDataManager;
            _threadSafeChartContext = threadSafeChartContext;
        }

        public MinMax? Calculate(ChartXCoordinate xCoordinate, int maxVisibleIndex)
        {
            // The pixel offset inside the start bar is ignored, so a partly visible first bar
            // counts in full.
            var startIndex = xCoordinate.Index;
            var isCloseOnlyType = _threadSafeChartContext.ChartPlotTypeContext.UiThreadValue.IsCloseOnlyType();
            var dataManager = _uiThreadReadOnlyDataManager;
            return isCloseOnlyType
                ? GetMinMax(startIndex, maxVisibleIndex, dataManager.Close, dataManager.Close)
                : GetMinMax(startIndex, maxVisibleIndex, dataManager.High, dataManager.Low);
        }

        private static MinMax? GetMinMax(int startIndex, int maxVisibleIndex, IReadOnlyDataSeries<double> maxSourceSeries, IReadOnlyDataSeries<double> minSourceSeries)
        {
            double? visibleMax = null;
            double? visibleMin = null;

            // If startIndex is greater than maxVisibleIndex the loop does not run and null is
            // returned. Indices are read without range checks here, so their validity rests on the
            // series indexer.
            for (var index = startIndex; index <= maxVisibleIndex; index++)
            {
                visibleMax = Max(visibleMax, maxSourceSeries[index]);
                visibleMin = Min(visibleMin, minSourceSeries[index]);
            }

            // For example, highs 5, NaN, 7 and lows 3, 2, NaN give MinMax(2, 7).
            return CreateMinMaxOrDefault(visibleMin, visibleMax);
        }

        private static MinMax? CreateMinMaxOrDefault(double? visibleMin, double? visibleMax)
        {
            // With High and Low, one side can stay null while the other has a value, for example
            // when every Low is NaN; that also yields null.
            if (visibleMin == null || visibleMax == null)
            {
                return null;
            }

            return new MinMax(visibleMin.Value, visibleMax.Value);
        }

        /// <summary>
        /// The first non-NaN value seeds an empty bound; later values widen it.
        /// </summary>
        private static double? Max(double? currentMax, double value)
        {
            if (double.IsNaN(value))
            {
                return currentMax;
            }

            return currentMax == null ? value : Math.Max(currentMax.Value, value);
        }

        private static double? Min(double? currentMin, double value)
        {
            if (double.IsNaN(value))
            {
                return currentMin;
            }

            return currentMin == null ? value : Math.Min(currentMin.Value, value);
        }
    }
}
