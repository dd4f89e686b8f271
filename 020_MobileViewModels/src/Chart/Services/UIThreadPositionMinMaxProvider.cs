/*
 * Gives callers a cached price range for the chart's position, computed by a value source that
 * lives on the main thread. The constructor queues creation of that source on the main-thread
 * dispatcher. Once created, the source's value is copied into a field at once and again each time
 * the source reports invalidation. GetLastKnownMinMax returns only that copy, so it is null until
 * the first copy. Dispose also goes through the dispatcher, so unsubscribing and disposing the
 * source happen on the main thread.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(Mobile.ViewModels.Chart.Services.IUIThreadPositionMinMaxProvider))]
    public class UIThreadPositionMinMaxProvider : IUIThreadPositionMinMaxProvider
    {
        private readonly IChartContext _chartContext;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Lazy, so the factory is resolved only when the queued creation runs on the main thread.
        /// </summary>
        private readonly Lazy<IMainThreadPositionMinMaxValueSourceFactory> _mainThreadValueSourceFactory;
        private IMainThreadPositionMinMaxValueSource _mainThreadPositionMinMaxValueSource;
        private MinMax? _minMax;

        public UIThreadPositionMinMaxProvider(IChartContext chartContext, Lazy<IMainThreadPositionMinMaxValueSourceFactory> mainThreadValueSourceFactory, IMainThreadDispatcher mainThreadDispatcher)
        {
            _chartContext = chartContext;
            _mainThreadValueSourceFactory = mainThreadValueSourceFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _mainThreadDispatcher.ExecuteAsync(CreateMainThreadValueSource);
        }

        public MinMax? GetLastKnownMinMax()
        {
            return _minMax;
        }

        private void CreateMainThreadValueSource()
        {
            // Both axes are requested only in FitPriceGraphAndPosition mode.
            var shouldScaleTOBothAxes = _chartContext.ScaleToFitMode == ScaleToFitMode.FitPriceGraphAndPosition;
            _mainThreadPositionMinMaxValueSource = _mainThreadValueSourceFactory.Value.Create(_chartContext.PositionId, shouldScaleTOBothAxes);
            _mainThreadPositionMinMaxValueSource.Invalidated += OnValueSourceInvalidated;
            CopyValue();
        }

        private void CopyValue()
        {
            // The copied value is the only state GetLastKnownMinMax reads.
            _minMax = _mainThreadPositionMinMaxValueSource.Value;
        }

        private void OnValueSourceInvalidated()
        {
            CopyValue();
        }

        public void Dispose()
        {
            _mainThreadDispatcher.ExecuteAsync(DisposeInMainThread);
        }

        private void DisposeInMainThread()
        {
            _mainThreadPositionMinMaxValueSource.Invalidated -= OnValueSourceInvalidated;
            _mainThreadPositionMinMaxValueSource.Dispose();
        }
    }
}
