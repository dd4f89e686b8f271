/*
 * Implements pinch zoom anchored on the gesture focus. OnScaleBegin records the bar index and
 * price under the focus point, plus the starting zoom parameters and Y transformation. Each
 * OnScale multiplies per-axis span ratios into running totals and rescales from the starting
 * snapshot, not from the previous step. It then moves the viewport horizontally and the price
 * range vertically so the recorded index and price sit under the current focus again. OnScaleEnd
 * snaps the zoom parameters to pixels and re-centres the index at the last focus X.
 */
using System;
using Android.Views;
using Common.Domain.MemoryProfiling;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Zoom
{
    internal class ZoomListener : ScaleGestureDetector.SimpleOnScaleGestureListener
    {
        private readonly IChartContext _chartContext;
        private readonly IPanelContext _panelContext;
        private readonly IPanelViewModel _panelViewModel;
        private readonly IZoomService _zoomService;

        /// <summary>
        /// Index and price under the focus when the gesture began. These are the anchors kept under
        /// the fingers.
        /// </summary>
        private double _initialFocusIndex;
        private double _initialFocusPrice;
        private IYTransformation _initialYTransformation;
        private IZoomParameters _initialZoomParameters;
        /// <summary>
        /// Last focus X seen by OnScale. OnScaleEnd uses it to re-centre after snapping.
        /// </summary>
        private float _previousFocusX;

        /// <summary>
        /// Running products of per-event span ratios, reset to 1 in OnScaleBegin.
        /// </summary>
        private float _totalScaleFactorX;
        private float _totalScaleFactorY;

        public ZoomListener(IPanelViewModel panelViewModel, IZoomService zoomService)
        {
            MemoryMonitorService.Add(this);
            _panelViewModel = panelViewModel;
            _zoomService = zoomService;
            _panelContext = panelViewModel.PanelContext;
            _chartContext = _panelContext.ChartContext;
            // Seeds the Y snapshot so it is non-null before the first gesture. OnScaleBegin
            // overwrites it.
            _initialYTransformation = _panelContext.YTransformation;
        }

        public override bool OnScaleBegin(ScaleGestureDetector detector)
        {
            if (detector != null)
            {
                var initialDateTimeTransformation = _chartContext.DateTimeTransformation;
                var dateTimeTransformationCalculator = _chartContext.DateTimeTransformationCalculator;
                var initialYTransformation = _panelContext.YTransformation;

                _initialFocusIndex = dateTimeTransformationCalculator.GetIndexByPixel(initialDateTimeTransformation, detector.FocusX);
                _initialZoomParameters = _chartContext.ZoomParameters;
                _initialFocusPrice = _panelContext.YTransformation.GetPriceByPixel(detector.FocusY);
                _initialYTransformation = initialYTransformation;
                _totalScaleFactorX = 1;
                _totalScaleFactorY = 1;
            }

            return base.OnScaleBegin(detector);
        }

        public override bool OnScale(ScaleGestureDetector detector)
        {
            if (detector != null)
            {
                // For example, a horizontal span growing from 200 to 220 gives a factor of 1.1.
                var scaleFactorX = GetScaleFactor(detector.CurrentSpanX, detector.PreviousSpanX);
                var scaleFactorY = GetScaleFactor(detector.CurrentSpanY, detector.PreviousSpanY);

                _totalScaleFactorX *= scaleFactorX;
                _totalScaleFactorY *= scaleFactorY;

                ScaleByX(_totalScaleFactorX);

                ScaleByY(_totalScaleFactorY);

                CenterInitialIndex(detector.FocusX);

                CenterInitialPrice(detector.FocusY);

                _previousFocusX = detector.FocusX;
            }

            // Returning true makes the detector treat the event as consumed and reset its previous
            // span. Each factor is therefore per event, which is why the factors are multiplied
            // into the totals.
            return true;
        }

        private static float GetScaleFactor(float currentSpanPixels, float previousSpanPixels)
        {
            // A previous span of 0 or less yields 1, which avoids dividing by zero.
            if (previousSpanPixels <= 0) return 1;

            // Both spans are raised to MinDpDifferenceForScale. When both are below it, the ratio
            // is 1, which keeps near-touching fingers from producing extreme factors.
            var currentSpanDiu = Math.Max(currentSpanPixels.ToDiu(), DroidChartConstants.MinDpDifferenceForScale);
            var previousSpanDiu = Math.Max(previousSpanPixels.ToDiu(), DroidChartConstants.MinDpDifferenceForScale);
            return (float) (currentSpanDiu/previousSpanDiu);
        }

        private void ScaleByY(double scaleFactor)
        {
            // Always scales the starting transformation by the total factor, so repeated steps do
            // not compound rounding.
            _panelContext.YTransformation = _initialYTransformation.Scale(scaleFactor);
        }

        private void ScaleByX(double scaleFactor)
        {
            // The zoom service scales the starting parameters by the total factor, and the result
            // is cast back to IZoomParameters.
            _chartContext.ZoomParameters = (IZoomParameters) _zoomService.Scale(_initialZoomParameters, scaleFactor);
        }

        private void CenterInitialIndex(float focusX)
        {
            var initialDateTimeTransformation = _chartContext.DateTimeTransformation;
            var dateTimeTransformationCalculator = _chartContext.DateTimeTransformationCalculator;
            var currentIndex = dateTimeTransformationCalculator.GetIndexByPixel(initialDateTimeTransformation, focusX);
            // After rescaling, a different index sits under the focus. For example, 104 against an
            // anchor of 100 is 4 indices, which are converted to pixels for the move.
            var indexDistance = currentIndex - _initialFocusIndex;
            var pixelDistance = dateTimeTransformationCalculator.GetPixelDistanceFromIndexDistance(initialDateTimeTransformation, indexDistance);
            _panelViewModel.MoveByXPixels(pixelDistance, CoercionMode.Default);
        }

        private void CenterInitialPrice(float focusY)
        {
            var currentPrice = _panelContext.YTransformation.GetPriceByPixel(focusY);
            // Moves the price range by the gap between the anchor price and the price now under
            // the focus Y.
            var priceDistance = _initialFocusPrice - currentPrice;
            _panelContext.MoveByPrice(priceDistance);
        }

        public override void OnScaleEnd(ScaleGestureDetector detector)
        {
            _chartContext.ZoomParameters = (IZoomParameters) _zoomService.SnapToPixels(_chartContext.ZoomParameters);
            // Snapping changes the scale slightly, so the anchor index is re-centred under the
            // last focus X afterwards.
            CenterInitialIndex(_previousFocusX);

            base.OnScaleEnd(detector);
        }

        ~ZoomListener()
        {
            // Pairs with MemoryMonitorService.Add in the constructor.
            MemoryMonitorService.Remove();
        }
    }
}
