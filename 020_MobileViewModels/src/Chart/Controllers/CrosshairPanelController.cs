/*
 * Moves a panel's crosshairs in response to taps, single-pointer drags, data reloads and
 * transformation changes. The gesture recognizers and the transformation listeners exist only
 * while the crosshair tool is active: Activate creates and subscribes them, and Deactivate and
 * Dispose release them. Each gesture or change turns into a desired pixel point passed to the
 * crosshair tool view model. After a date-time or Y transformation change, each crosshair's stored
 * chart point is converted back to pixels, so it stays on the same chart point while the chart
 * moves. When centering is enabled and the prime crosshair is not active, activation places the
 * crosshair in the center of the grid area.
 */
using Common.Domain.TestInstrumentation;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Geometry;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Controllers
{
    public class CrosshairPanelController : MemoryTrackingObject, ICrosshairPanelController
    {
        /// <summary>
        /// Pixel offset on each axis between the primary crosshair and the measure point placed by
        /// OnMeasureActivated.
        /// </summary>
        private const int CrosshairOffset = 50;

        private readonly bool _centerOnActivated;
        private readonly IChartContext _chartContext;
        private readonly ICrosshairToolPanelViewModel _crosshairToolPanelViewModel;
        private readonly IViewWithSize _gridArea;
        private readonly IPanelContext _panelContext;
        private readonly ISinglePointerScrollGestureRecognizerFactory _singlePointerScrollGestureRecognizerFactory;
        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;
        private readonly PixelDelta _measureOffset = new PixelDelta(CrosshairOffset, CrosshairOffset);

        private ISinglePointerScrollGestureRecognizer _singlePointerScrollGestureRecognizer;
        private ISingleTapGestureRecognizer _singleTapGestureRecognizer;

        public CrosshairPanelController(
            bool centerOnActivated,
            IPanelContext panelContext,
            ICrosshairToolPanelViewModel crosshairToolPanelViewModel,
            IViewWithSize gridArea,
            ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ISinglePointerScrollGestureRecognizerFactory singlePointerScrollGestureRecognizerFactory)
        {
            _centerOnActivated = centerOnActivated;
            _panelContext = panelContext;
            _crosshairToolPanelViewModel = crosshairToolPanelViewModel;
            _gridArea = gridArea;
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
            _singlePointerScrollGestureRecognizerFactory = singlePointerScrollGestureRecognizerFactory;

            _crosshairToolPanelViewModel.Activated += Activate;
            _crosshairToolPanelViewModel.Deactivated += Deactivate;
            _crosshairToolPanelViewModel.MeasureActivated += OnMeasureActivated;
            _chartContext = _panelContext.ChartContext;

            _chartContext.UIThreadDataManager.AllDataSeriesChanged += OnAllDataSeriesChanged;

            // If the tool is already active, this catches up on the activation that happened
            // before the handlers above were attached.
            if (_crosshairToolPanelViewModel.IsActive)
            {
                Activate();
            }
        }

        /// <summary>
        /// True only when the primary crosshair has a price line that holds a price; scrolling and
        /// measure placement need that point to work from.
        /// </summary>
        private bool IsViewModelFocused
        {
            get
            {
                var priceLine = _crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel.UIThreadPriceLineViewModel;
                return priceLine != null && priceLine.Price != null;
            }
        }

        /// <summary>
        /// Registered as a listener on the chart context's date-time transformation event while
        /// active; both crosshairs are re-projected, because either one may hold a point.
        /// </summary>
        public void OnDateTimeTransformationChanged()
        {
            ThreadAssert.IsUI();
            UpdateVariableCrosshairPanelViewModel(_crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel);
            UpdateVariableCrosshairPanelViewModel(_crosshairToolPanelViewModel.MeasureCrosshairPanelViewModel);
        }

        public void OnYTransformationChanged()
        {
            ThreadAssert.IsUI();
            UpdateVariableCrosshairPanelViewModel(_crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel);
            UpdateVariableCrosshairPanelViewModel(_crosshairToolPanelViewModel.MeasureCrosshairPanelViewModel);
        }

        /// <summary>
        /// After a data reload the tool is cycled through deactivate and activate, then centered if
        /// centering applies.
        /// </summary>
        private void OnAllDataSeriesChanged()
        {
            if (!_crosshairToolPanelViewModel.IsActive)
            {
                return;
            }

            _crosshairToolPanelViewModel.Deactivate();
            _crosshairToolPanelViewModel.Activate();

            CenterIfNeeded();
        }

        private void OnMeasureActivated()
        {
            ThreadAssert.IsUI();

            var crosshairPanelViewModel = _crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel;

            // Without a focused primary point there is nothing to offset from, so the measure
            // point is not placed.
            if (!IsViewModelFocused || crosshairPanelViewModel.PixelCoordinates == null)
            {
                return;
            }

            // For example, a primary crosshair at (120, 80) places the measure point at (170,
            // 130).
            var desiredCoordinates = crosshairPanelViewModel.PixelCoordinates.Value + _measureOffset;
            _crosshairToolPanelViewModel.SetDesiredChartPoint(desiredCoordinates);
        }

        private void Activate()
        {
            ThreadAssert.IsUI();

            SubscribeToInteractions();

            CenterIfNeeded();
        }

        private void CenterIfNeeded()
        {
            // When the prime crosshair is already active, it keeps its position instead of being
            // moved to the center.
            if (_chartContext.CrosshairToolModel.Prime.IsActive)
            {
                return;
            }

            if (!_centerOnActivated)
            {
                return;
            }

            var gridAreaWidth = _gridArea.Width;
            var gridAreaHeight = _gridArea.Height;

            // For a grid area of 400 by 300, the crosshair is placed at (200, 150).
            var centerX = gridAreaWidth / 2;
            var centerY = gridAreaHeight / 2;
            var coordinates = PixelCoordinates.Create(centerX, centerY);
            _crosshairToolPanelViewModel.SetDesiredChartPoint(coordinates);
        }

        /// <summary>
        /// Fresh recognizers are created on each activation; UnsubscribeFromInteractionsIfNeeded
        /// disposes them and sets the fields to null.
        /// </summary>
        private void SubscribeToInteractions()
        {
            _singleTapGestureRecognizer = _singleTapGestureRecognizerFactory.Create(_gridArea);
            _singleTapGestureRecognizer.SingleTap += OnSingleTap;

            _singlePointerScrollGestureRecognizer = _singlePointerScrollGestureRecognizerFactory.Create(_gridArea);
            _singlePointerScrollGestureRecognizer.Scroll += OnScroll;

            _chartContext.DateTimeTransformationChangedEvent.AddListener(this);

            _panelContext.PriceTransformationChangedEvent.AddListener(this);
        }

        private void Deactivate()
        {
            ThreadAssert.IsUI();

            UnsubscribeFromInteractionsIfNeeded();
        }

        private void OnScroll(PixelCoordinates scrollCoordinates, PixelDelta delta)
        {
            ThreadAssert.IsUI();

            if (!IsViewModelFocused)
            {
                return;
            }

            // A drag moves the measure crosshair while measuring is active, and the primary
            // crosshair otherwise.
            var crosshairPanelViewModel = _crosshairToolPanelViewModel.IsMeasureActive ?
                _crosshairToolPanelViewModel.MeasureCrosshairPanelViewModel :
                _crosshairToolPanelViewModel.PrimaryCrosshairPanelViewModel;

            if (crosshairPanelViewModel.PixelCoordinates == null)
            {
                return;
            }

            // The drag delta is added to the crosshair's current pixels, and the result is
            // adjusted against the grid area before it is applied.
            var coordinates = (crosshairPanelViewModel.PixelCoordinates.Value + delta).AdjustTo(_gridArea);
            _crosshairToolPanelViewModel.SetDesiredChartPoint(coordinates);
        }

        private void OnSingleTap(PixelCoordinates coordinates)
        {
            ThreadAssert.IsUI();

            if (!_crosshairToolPanelViewModel.IsActive)
            {
                return;
            }

            // While measuring, a tap is ignored until the primary crosshair holds a price to
            // measure from.
            if (!IsViewModelFocused && _crosshairToolPanelViewModel.IsMeasureActive)
            {
                return;
            }

            _crosshairToolPanelViewModel.SetDesiredChartPoint(coordinates);
        }

        /// <summary>
        /// The null checks let this run from both Deactivate and Dispose, and again after an
        /// earlier call, without touching released recognizers.
        /// </summary>
        private void UnsubscribeFromInteractionsIfNeeded()
        {
            if (_singlePointerScrollGestureRecognizer != null)
            {
                _singlePointerScrollGestureRecognizer.Scroll -= OnScroll;
                _singlePointerScrollGestureRecognizer.Dispose();
                _singlePointerScrollGestureRecognizer = null;
            }

            if (_singleTapGestureRecognizer != null)
            {
                _singleTapGestureRecognizer.SingleTap -= OnSingleTap;
                _singleTapGestureRecognizer.Dispose();
                _singleTapGestureRecognizer = null;
            }

            _chartContext.DateTimeTransformationChangedEvent.RemoveListener(this);

            _panelContext.PriceTransformationChangedEvent.RemoveListener(this);
        }

        private void UpdateVariableCrosshairPanelViewModel(
            ICrosshairPanelViewModel crosshairPanelViewModel)
        {
            crosshairPanelViewModel.NotNull(nameof (crosshairPanelViewModel));

            var chartPoint = crosshairPanelViewModel.ChartPoint;

            if (chartPoint == null)
            {
                return;
            }

            // The crosshair is kept by chart point rather than by pixels, so a transformation
            // change re-projects it to new pixels at the same data position.
            var variableChartPoint = chartPoint.Value;

            PixelCoordinates? pixelPoint = _panelContext.GetPixelCoordinates(variableChartPoint);

            // A null result means the point has no pixel position under the current
            // transformations, and the crosshair is left unchanged.
            if (pixelPoint == null)
            {
                return;
            }

            crosshairPanelViewModel.SetDesiredChartPoint(pixelPoint.Value.AdjustTo(_gridArea));
        }

        #region Dispose

        /// <summary>
        /// Releases the interaction subscriptions first, then detaches from the data manager and
        /// the tool events that were subscribed in the constructor.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromInteractionsIfNeeded();

            _chartContext.UIThreadDataManager.AllDataSeriesChanged -= OnAllDataSeriesChanged;

            _crosshairToolPanelViewModel.Activated -= Activate;
            _crosshairToolPanelViewModel.Deactivated -= Deactivate;
            _crosshairToolPanelViewModel.MeasureActivated -= OnMeasureActivated;
        }

        #endregion
    }
}
