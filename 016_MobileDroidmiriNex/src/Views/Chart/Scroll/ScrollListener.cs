/*
 * A gesture listener that turns a qualifying horizontal fling into a decaying scroll driven frame
 * by frame through the choreographer. OnFling checks travel and velocity thresholds and that the
 * viewport is not past its default start. It then runs a SharpStopAnimation from the fling
 * velocity to 0 over a time proportional to the speed. Each frame moves the viewport by the
 * current velocity times the elapsed time. When coercion clamps the position, the frame triggers
 * an edge absorb effect and ends the fling. A down event, a chart mode that disallows interaction,
 * or a finished animation also ends it and raises FlingFinished.
 */
using Android.Views;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Animations;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Performance;
using System;
using System.Threading;

namespace Mobile.Droid.miriNex.Views.Chart.Scroll
{
    public class ScrollListener : GestureDetector.SimpleOnGestureListener
    {
        private readonly IChartContext _chartContext;
        private readonly IChoreographer _choreographer;
        private readonly ChartEdgeEffect _edgeEffect;
        private readonly IPanelViewModel _panelViewModel;
        private readonly SharpStopAnimation _valueAnimation;

        /// <summary>
        /// Replaced on every scheduled frame. Cancelling the old source drops any frame still
        /// pending, so only the latest scheduled callback stays live.
        /// </summary>
        private CancellationTokenSource _choreographerCancellationTokenSource;
        private bool _flingInProgress;
        /// <summary>
        /// Reset only when a movement of at least 1 pixel is applied. Sub-pixel frames therefore
        /// let elapsed time build up until it yields a whole pixel.
        /// </summary>
        private DateTime _lastMovementTime;
        private int? _previousDelta;

        public ScrollListener(IGridArea gridArea, IPanelViewModel panelViewModel, IChoreographer choreographer)
        {
            MemoryMonitorService.Add(this);
            _panelViewModel = panelViewModel;
            _choreographer = choreographer;
            _chartContext = _panelViewModel.PanelContext.ChartContext;
            _valueAnimation = new SharpStopAnimation();
            _edgeEffect = gridArea.EdgeEffect;
            // Removed again in Dispose(true).
            _chartContext.Mode.Invalidated += OnChartModeInvalidated;
        }

        private void OnChartModeInvalidated()
        {
            if (!IsScrollingAllowed()) StopFling();
        }

        private bool IsScrollingAllowed()
        {
            var mode = _chartContext.Mode.Value;
            return mode.IsInteractionAllowed();
        }

        public override bool OnDown(MotionEvent e)
        {
            // Touching down stops any running fling so the finger takes control at once.
            StopFling();
            return base.OnDown(e);
        }

        private void StopFling()
        {
            using (SystemTrace.Measure())
            {
                // The flag makes StopFling idempotent, so FlingFinished is raised once per fling.
                if (!_flingInProgress) return;

                _flingInProgress = false;
                _chartContext.FlingEffect.RaiseFlingFinished();
            }
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            if (e1 == null || e2 == null)
            {
                return base.OnFling(e1, e2, velocityX, velocityY);
            }

            using (SystemTrace.Measure())
            {
                // Horizontal travel in density-independent units is compared with
                // MinXDpDifferenceForFling. The absolute velocity is compared with
                // MinXDpVelocityForFling.
                var distance = Math.Abs(e2.RawX - e1.RawX).ToDiu();

                var absVelocityDiu = Math.Abs(velocityX).ToDiu();
                var isFastEnough = distance >= DroidChartConstants.MinXDpDifferenceForFling;
                var isDraggingEnough = absVelocityDiu >= DroidChartConstants.MinXDpVelocityForFling;

                // A fling starts only when the viewport index is at or before DefaultStartIndex.
                var isPastDefaultStart = _chartContext.ViewPort.XCoordinate.Index > _chartContext.ViewPort.DefaultStartIndex;

                if (isFastEnough && isDraggingEnough && !isPastDefaultStart)
                {
                    var animationTime = GetAnimationTimeForVelocity(velocityX);
                    // The animation decays the value from velocityX to 0. OnAnimationFrame reads
                    // it as the current velocity.
                    _valueAnimation.Start(velocityX, 0, TimeSpan.FromMilliseconds(animationTime));
                    StartFling(animationTime);
                }

                return base.OnFling(e1, e2, velocityX, velocityY);
            }
        }

        /// <summary>
        /// Scales linearly with speed up to the threshold and caps at
        /// MaxFlingAnimationTimeMilliseconds beyond it. A velocity at half the threshold gets half
        /// the maximum time, truncated to whole milliseconds.
        /// </summary>
        private static int GetAnimationTimeForVelocity(float velocity)
        {
            var velocityThresholdPixels = DroidChartConstants.FlingVelocityDpForMaxFlingAnimationTime.ToPixels();
            var absVelocity = Math.Abs(velocity);

            if (absVelocity > velocityThresholdPixels)
                return DroidChartConstants.MaxFlingAnimationTimeMilliseconds;

            return checked((int) ((absVelocity / velocityThresholdPixels) * DroidChartConstants.MaxFlingAnimationTimeMilliseconds));
        }

        private void StartFling(int flingTimeMilliseconds)
        {
            // Stamped before the first frame, so the first frame measures elapsed time from the
            // fling start.
            _lastMovementTime = DateTime.UtcNow;
            _flingInProgress = true;
            ScheduleNextAnimationFrame();
            _chartContext.FlingEffect.RaiseFlingStarted(flingTimeMilliseconds);
        }

        private CancellationToken RecreateChoreographerCancellationToken()
        {
            _choreographerCancellationTokenSource?.CancelAndDispose();
            _choreographerCancellationTokenSource = new CancellationTokenSource();
            return _choreographerCancellationTokenSource.Token;
        }

        private void ScheduleNextAnimationFrame()
        {
            var frameCancelToken = RecreateChoreographerCancellationToken();
            _choreographer.Schedule(OnAnimationFrame, frameCancelToken);
        }

        private void OnAnimationFrame()
        {
            using (SystemTrace.Measure())
            {
                // Also catches a fling stopped between frames, because the pending callback can
                // still arrive.
                if (!_flingInProgress || _valueAnimation.IsFinished())
                {
                    StopFling();
                    return;
                }
            
                var currentVelocity = _valueAnimation.GetCurrentValue();
                var timeDiff = (DateTime.UtcNow - _lastMovementTime).TotalSeconds;
                // Distance equals velocity times seconds. At 1200 px/s and 0.016 s that is 19.2,
                // truncated to 19 pixels. checked throws if the product exceeds int.
                var movementDelta = checked((int) (currentVelocity*timeDiff));

                // Frames under 1 pixel skip movement but still schedule the next frame below.
                if (Math.Abs(movementDelta) >= 1)
                {
                    var validDelta = _previousDelta.HasValue ? GetLessByAbs(movementDelta, _previousDelta.Value) : movementDelta;

                    var zoomParameters = _chartContext.ZoomParameters;
                    var nextPosition = _chartContext.ViewPort.XCoordinate.MoveByPixels(movementDelta, zoomParameters);
                    // The coercion mode here is EndlessScrollingToTheFuture, where a drag uses
                    // Default.
                    _panelViewModel.ChangePosition(nextPosition, CoercionMode.EndlessScrollingToTheFuture);
                    _lastMovementTime = DateTime.UtcNow;
                    _previousDelta = validDelta;

                    var nextActualViewPort = _chartContext.ViewPort.XCoordinate;
                    // A positive gap between requested and actual position means the viewport hit
                    // a bound. The fling's remaining velocity is handed to the edge effect and the
                    // fling ends.
                    var isScrollingLeftBounds = nextPosition.GetPixelDistance(nextActualViewPort, zoomParameters) > 0;
                    if (isScrollingLeftBounds)
                    {
                        var overScrollSide = movementDelta > 0 ? OverScrollSide.Left : OverScrollSide.Right;
                        _edgeEffect.SetAbsorb(checked((int) currentVelocity), overScrollSide);
                        StopFling();
                        return;
                    }
                }

                ScheduleNextAnimationFrame();
            }
        }

        /// <summary>
        /// Returns whichever argument has the smaller magnitude, preferring the second on ties. For
        /// example, (-5, 3) gives 3 and (4, -4) gives -4.
        /// </summary>
        private static int GetLessByAbs(int firstValue, int secondValue)
        {
            if (Math.Abs(firstValue) < Math.Abs(secondValue)) return firstValue;
            return secondValue;
        }

        ~ScrollListener()
        {
            // Pairs with MemoryMonitorService.Add in the constructor.
            MemoryMonitorService.Remove();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _chartContext.Mode.Invalidated -= OnChartModeInvalidated;
                // Cancelling the token drops any frame still scheduled with the choreographer.
                _choreographerCancellationTokenSource?.CancelAndDispose();
            }

            base.Dispose(disposing);
        }
    }
}
