/*
 * Keeps the viewport consistent with the panel width, zoom and data. It recalculates after record
 * count, data series, zoom or panel size changes, and after an explicit position update. Each
 * recalculation compares the new values with the stored ones, builds change flags, writes the
 * fields and raises Changed. Dispose removes all four subscriptions.
 */
using System;
using Common.Domain.TestInstrumentation;
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    [Export(InstanceKind.PerDependency, "Chart", typeof (IViewPortController))]
    public class ViewPortController : MemoryTrackingObject, IViewPortController, IZoomParametersChangedListener
    {
        public ViewPortController(IChartContext chartContext,
            Mobile.ViewModels.Chart.Context.ViewPort.ViewPort viewPort,
            IPanelViewModel panelViewModel,
            IStartCoordinateCoerceService startCoordinateCoerceService)
        {
            _chartContext = chartContext;
            _viewPort = viewPort;
            _panelViewModel = panelViewModel;
            _startCoordinateCoerceService = startCoordinateCoerceService;

            _panelViewModel.SizeProvider.SizeChanged += OnSizeChanged;

            _chartContext.ZoomParametersChangedEvent.AddListener(this);

            _chartContext.UIThreadDataManager.AllDataSeriesChanged += OnAllDataSeriesChanged;
            _chartContext.UIThreadDataManager.RecordCountChanged += OnRecordCountChanged;
        }

        /// <summary>
        /// The requested coordinate is coerced before it is stored, and the Position flag is always
        /// set, even when the coerced coordinate equals the old one.
        /// </summary>
        public void UpdatePosition(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode)
        {
            using (SystemTrace.Measure())
            {
                var coercedXCoordinate = _startCoordinateCoerceService.Coerce(desiredXCoordinate,
                    coercionMode, _chartContext);

                _viewPort.XCoordinate = coercedXCoordinate;

                Update(ViewPortFields.Position);
            }
        }

        private void OnRecordCountChanged()
        {
            Update();
        }

        private void OnAllDataSeriesChanged()
        {
            Update();
        }

        public void OnZoomParametersChanged()
        {
            Update();
        }

        private void OnSizeChanged()
        {
            // Update runs before SizeChanged, so size listeners read fields already recalculated
            // for the new width.
            Update();
            _viewPort.RaiseSizeChanged();
        }

        private void Update(ViewPortFields changedFields = ViewPortFields.None)
        {
            using (SystemTrace.Measure())
            {
                // Example: width 1000 and bar width 8 give free space 100, free bars ceil(12.5) =
                // 13 and visible count ceil(125) = 125. With 500 records the default start is
                // max(0, 500 - 125 + 13) = 388, which leaves 13 empty bar slots at the right edge.
                var canvasWidth = _panelViewModel.SizeProvider.WidthInPixels;
                var freeSpace = canvasWidth * FreeSpacePercents;
                var totalBarWidth = _chartContext.ZoomParameters.TotalBarWidthPixels;

                // A zero bar width makes the quotient infinite or NaN, and the checked cast then
                // throws OverflowException.
                var freeSpaceBars = checked((int) Math.Ceiling(freeSpace / totalBarWidth));

                var visibleRecordCount = GetVisibleRecordCount(canvasWidth, totalBarWidth);

                var uiThreadDataManager = _chartContext.UIThreadDataManager;

                // Clamped to 0 when there are fewer records than fit on screen.
                int defaultStartIndex = Math.Max(0,
                    checked(uiThreadDataManager.RecordCount - visibleRecordCount + freeSpaceBars));

                // Uses the current XCoordinate. After UpdatePosition this is already the new
                // coerced coordinate.
                var atTheRightestPosition = _viewPort.XCoordinate.Index == defaultStartIndex;
                // These checks must run before the assignments below, because they compare against
                // the previous stored values.
                if (_viewPort.VisibleRecordCount != visibleRecordCount)
                {
                    changedFields |= ViewPortFields.VisibleRecordCount;
                }

                if (_viewPort.AtTheRightestPosition != atTheRightestPosition)
                {
                    changedFields |= ViewPortFields.AtTheRightestPosition;
                }

                if (_viewPort.RecordCount != _chartContext.UIThreadDataManager.RecordCount)
                {
                    changedFields |= ViewPortFields.RecordCount;
                }

                _viewPort.VisibleRecordCount = visibleRecordCount;
                _viewPort.MaxVisibleIndex = checked(_viewPort.XCoordinate.Index + visibleRecordCount);
                _viewPort.DefaultStartIndex = defaultStartIndex;
                _viewPort.AtTheRightestPosition = atTheRightestPosition;
                _viewPort.RecordCount = _chartContext.UIThreadDataManager.RecordCount;

                // Raised even when no flag is set, so listeners are also called for updates that
                // changed nothing.
                _viewPort.RaiseChanged(changedFields);
            }
        }

        private static int GetVisibleRecordCount(double canvasWidth, double totalBarWidth)
        {
            // A zero width returns 0 without dividing, so an unmeasured panel shows no records.
            if (canvasWidth == 0)
            {
                return 0;
            }
            return checked((int) Math.Ceiling(canvasWidth/totalBarWidth));
        }

        public void Dispose()
        {
            _panelViewModel.SizeProvider.SizeChanged -= OnSizeChanged;

            _chartContext.ZoomParametersChangedEvent.RemoveListener(this);

            _chartContext.UIThreadDataManager.AllDataSeriesChanged -= OnAllDataSeriesChanged;
            _chartContext.UIThreadDataManager.RecordCountChanged -= OnRecordCountChanged;
        }
        
        /// <summary>
        /// Fraction of the canvas width kept free to the right of the last record at the default
        /// position.
        /// </summary>
        private const double FreeSpacePercents = 0.1;
        private readonly IChartContext _chartContext;
        private readonly IPanelViewModel _panelViewModel;
        private readonly IStartCoordinateCoerceService _startCoordinateCoerceService;
        private readonly global::Mobile.ViewModels.Chart.Context.ViewPort.ViewPort _viewPort;
    }
}
