/*
 * Forwards pinch touches on a panel's grid area to a ScaleGestureDetector backed by ZoomListener.
 * Events with fewer than two pointers are ignored, as are all events while the chart mode
 * disallows interaction. Each forwarded event switches the panel to FreeMovement scaling. After
 * forwarding, an Up or Cancel action resets the chart mode to DragOrZoom. Dispose only removes the
 * touch subscription.
 */
using System;
using Android.Views;
using Common.Domain.TestInstrumentation;
using Common.ViewModels.Charts;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using MotionEventActions = Android.Views.MotionEventActions;

namespace Mobile.Droid.miriNex.Views.Chart.Zoom
{
    public class ZoomController : MemoryTrackingObject, IDisposable
    {
        private readonly IChartContext _chartContext;
        private readonly View _gridArea;
        private readonly IPanelViewModel _panelViewModel;
        private readonly ScaleGestureDetector _scaleGestureDetector;

        public ZoomController(View gridArea, IPanelViewModel panelViewModel, IZoomService zoomService)
        {
            _gridArea = gridArea;
            _panelViewModel = panelViewModel;
            _chartContext = _panelViewModel.ChartContext;
            var zoomListener = new ZoomListener(_panelViewModel, zoomService);
            _scaleGestureDetector = new ScaleGestureDetector(_gridArea.Context, zoomListener);
            _gridArea.Touch += OnTouch;
        }

        private void OnTouch([NotNull] object sender, View.TouchEventArgs e)
        {
            if (e.Event == null)
            {
                return;
            }

            // Because of this filter, the scale detector only ever sees events that carry two or
            // more pointers.
            if (e.Event.PointerCount < 2) return;

            var mode = _chartContext.Mode.Value;

            if (!mode.IsInteractionAllowed()) return;

            _panelViewModel.ScaleMode = ScaleMode.FreeMovement;

            _scaleGestureDetector.OnTouchEvent(e.Event);

            var action = e.Event.Action;

            if (action == MotionEventActions.Up || action == MotionEventActions.Cancel)
            {
                // Set after the detector has processed the final event, so OnScaleEnd handling
                // happens before the mode changes.
                _chartContext.Mode.SetValue(ChartMode.DragOrZoom);
            }
        }

        ~ZoomController()
        {
        }

        public void Dispose()
        {
            _gridArea.Touch -= OnTouch;
        }
    }
}
