/*
 * Turns single-finger drags on a panel's grid area into horizontal viewport movement and vertical
 * Y-transformation movement. Every touch is also fed to a GestureDetector, whose ScrollListener
 * handles flings. Each move is computed from the raw finger position, viewport coordinate and Y
 * transformation captured when the drag started, so offsets are absolute from that origin and not
 * accumulated per event. While dragging, the shared ScrollState names this panel context as the
 * scrolling one. A down, up, cancel or pointer change clears it. When the view model coerces the
 * requested position, the pixel gap drives the edge overscroll effect.
 */
using System;
using Android.Views;
using Common.Domain.TestInstrumentation;
using Common.ViewModels.Charts;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Scroll
{
    public class ScrollController : MemoryTrackingObject, IDisposable
    {
        private readonly IChartContext _chartContext;
        private readonly ChartEdgeEffect _edgeEffect;
        private readonly GestureDetector _gestureDetector;
        private readonly IGridArea _gridArea;
        private readonly IPanelContext _panelContext;
        private readonly IPanelViewModel _panelViewModel;
        private readonly ScrollListener _scrollListener;
        private readonly ScrollState _scrollState;
        private readonly IViewPort _viewPort;
        /// <summary>
        /// Viewport start captured at drag start. Every move offsets from this, not from the
        /// current viewport.
        /// </summary>
        private ChartXCoordinate _initialXCoordinate;
        private IYTransformation _initialYTransformation;

        /// <summary>
        /// Raw screen coordinates of the finger at drag start. Raw values keep the deltas
        /// independent of the view's own position.
        /// </summary>
        private float _initialX;
        private float _initialY;

        /// <summary>
        /// Set by the first single-pointer move and cleared by any action listed in the second
        /// switch group.
        /// </summary>
        private bool _isDragging;

        public ScrollController(IGridArea gridArea, IPanelViewModel panelViewModel, IChoreographer choreographer)
        {
            _gridArea = gridArea;
            _panelViewModel = panelViewModel;
            // Subscribed here and removed in Dispose. ZoomController subscribes to the same Touch
            // event for multi-pointer gestures.
            _gridArea.Touch += OnTouch;

            _edgeEffect = _gridArea.EdgeEffect;
            _panelContext = _panelViewModel.PanelContext;
            _chartContext = _panelContext.ChartContext;
            _viewPort = _chartContext.ViewPort;
            _scrollState = _chartContext.ScrollState;
            _scrollListener = new ScrollListener(_gridArea, panelViewModel, choreographer);
            _gestureDetector = new GestureDetector(_gridArea.Context, _scrollListener);
            // Seeds the Y snapshot so it is non-null before the first drag. StartDrag overwrites
            // it.
            _initialYTransformation = _panelContext.YTransformation;
        }

        private void OnTouch([NotNull] object sender, View.TouchEventArgs e)
        {
            using (SystemTrace.Measure())
            {
                // Returning here also keeps the event from the gesture detector, so no fling can
                // start while interaction is disallowed.
                if (!_chartContext.Mode.Value.IsInteractionAllowed())
                {
                    return;
                }

                _gestureDetector.OnTouchEvent(e.Event);

                if (e.Event != null)
                {
                    switch (e.Event.Action)
                    {
                        case MotionEventActions.Move:
                            // Moves with more than one pointer are ignored here. ZoomController
                            // handles touches with two or more pointers.
                            if (e.Event.PointerCount == 1)
                            {
                                // The first move of a drag captures the origin, so its own deltas
                                // are 0.
                                if (!_isDragging) StartDrag(e);

                                var deltaX = e.Event.RawX - _initialX;
                                var deltaY = e.Event.RawY - _initialY;

                                var zoomParameters = _chartContext.ZoomParameters;
                                // For example, a finger 30 px right of its start asks for the
                                // initial coordinate moved by 30 px at the current zoom.
                                var newViewPortStart = _initialXCoordinate.MoveByPixels(deltaX, zoomParameters);
                                _panelViewModel.ChangePosition(newViewPortStart, CoercionMode.Default);
                                var actualViewPort = _viewPort.XCoordinate;

                                // ChangePosition may clamp the request. The pixel gap between
                                // requested and actual viewport is the overscroll amount, and 0
                                // means no clamping happened.
                                var overScrollOffsetDistance = newViewPortStart.GetPixelDistance(actualViewPort, zoomParameters);

                                if (overScrollOffsetDistance > 0)
                                {
                                    // A positive deltaX means the finger moved right, which is
                                    // pulling past the left edge.
                                    var scrollDirection = deltaX > 0 ? OverScrollSide.Left : OverScrollSide.Right;
                                    _edgeEffect.SetOverScroll(overScrollOffsetDistance, scrollDirection);
                                }

                                // The vertical shift is also taken from the drag-start snapshot,
                                // so repeated moves do not compound.
                                var yTransformation = _initialYTransformation.MoveByPixels(deltaY);
                                _panelContext.YTransformation = yTransformation;
                            
                                // Any single-finger drag switches the panel to FreeMovement
                                // scaling.
                                _panelViewModel.ScaleMode = ScaleMode.FreeMovement;
                            }

                            break;
                        case MotionEventActions.Down:
                        case MotionEventActions.Up:
                        case MotionEventActions.Pointer1Down:
                        case MotionEventActions.Cancel:
                        case MotionEventActions.Pointer1Up:
                        case MotionEventActions.Pointer2Up:
                        case MotionEventActions.Pointer2Down:
                        case MotionEventActions.Pointer3Up:
                        case MotionEventActions.Pointer3Down:
                            // Ending the drag on pointer changes means the next single-pointer
                            // move calls StartDrag again with a fresh origin. So lifting one
                            // finger of a pinch does not make the chart jump by the old delta.
                            EndDrag();

                            _edgeEffect.ReleaseOverScroll();
                            break;
                    }
                }
            }
        }

        private void EndDrag()
        {
            _isDragging = false;
            _scrollState.ScrollingPanelContext = null;
        }


        private void StartDrag(View.TouchEventArgs e)
        {
            _isDragging = true;
            if (e.Event != null)
            {
                _initialX = e.Event.RawX;
                _initialY = e.Event.RawY;
            }

            _initialXCoordinate = _viewPort.XCoordinate;
            _initialYTransformation = _panelContext.YTransformation;
            _scrollState.ScrollingPanelContext = _panelContext;
        }

        /// <summary>
        /// Unsubscribes first so no touch reaches the listener or detector after they are disposed.
        /// </summary>
        public void Dispose()
        {
            _gridArea.Touch -= OnTouch;
            _scrollListener.Dispose();
            _gestureDetector.Dispose();
        }

        ~ScrollController()
        {
        }
    }
}
