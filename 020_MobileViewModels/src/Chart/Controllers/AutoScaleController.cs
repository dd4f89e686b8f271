/*
 * Keeps a panel's vertical scale fitted to its visible data while the chart scrolls. A
 * scale-to-fit runs once at construction. When the shared FlingEffect starts a fling, the
 * controller records the X position and the fling length and animates the Y transformation toward
 * the fit target. Later view port changes re-aim that animation. When the fling finishes, the
 * animation stops, and if the X position moved by any pixels, a scale-to-fit is applied. Dispose
 * must be called to detach from the fling effect and the view port, which belong to the chart
 * context and outlive this controller.
 */
using System;
using Common.Domain.TestInstrumentation;
using Common.ViewModels.Charts;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Animations;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart.Controllers
{
    [Export(InstanceKind.PerDependency, "Chart", typeof (AutoScaleController))]
    public class AutoScaleController : MemoryTrackingObject, IDisposable
    {
        private readonly IChartContext _chartContext;
        private readonly FlingEffect _flingEffect;
        private readonly IPanelViewModel _panelViewModel;
        private readonly IViewPort _viewPort;
        private readonly YTransformationAnimation _yTransformationAnimation;
        /// <summary>
        /// Set by OnFlingStarted and cleared by OnFlingFinished; it keeps a finish with no matching
        /// start from stopping the animation or rescaling.
        /// </summary>
        private bool _flingIsInProgress;
        private DateTime _flingStartedTime;
        private int _flingTimeMilliseconds;
        /// <summary>
        /// The view port X position when the fling began, compared in OnFlingFinished to decide
        /// whether the fling moved the chart at all.
        /// </summary>
        private ChartXCoordinate _xCoordinateBeforeFling;

        public AutoScaleController(IPanelViewModel panelViewModel)
        {
            _panelViewModel = panelViewModel;
            _chartContext = _panelViewModel.ChartContext;
            _viewPort = _chartContext.ViewPort;
            _flingEffect = _chartContext.FlingEffect;

            _flingEffect.FlingStarted += OnFlingStarted;
            _flingEffect.FlingFinished += OnFlingFinished;

            _viewPort.Changed += OnViewPortChanged;

            // The controller keeps a single animation object, so each AnimateTo re-aims it instead
            // of starting a competing one.
            _yTransformationAnimation = new YTransformationAnimation(_panelViewModel);

            // Fits the panel once so it starts scaled before any fling or scroll happens.
            AutoScale();
        }

        private void OnFlingStarted(int flingTimeMilliseconds)
        {
            Log("OnFlingStarted");

            _flingIsInProgress = true;

            _xCoordinateBeforeFling = _chartContext.ViewPort.XCoordinate;
            _flingTimeMilliseconds = flingTimeMilliseconds;
            _flingStartedTime = DateTime.UtcNow;

            // Animating for the fling's full duration lets the vertical scale settle as the
            // horizontal motion ends.
            AutoScaleWithAnimation(flingTimeMilliseconds);
        }

        private void OnFlingFinished()
        {
            using (SystemTrace.Measure())
            {
                Log("OnFinished");

                if (!_flingIsInProgress)
                {
                    return;
                }

                _flingIsInProgress = false;

                _yTransformationAnimation.StopAnimation();

                var zoomParameters = _chartContext.ZoomParameters;

                // Rescales only when the fling moved the chart: a pixel distance of 0 means the
                // visible data is the same and the scale is left as the animation left it.
                if (_viewPort.XCoordinate.GetPixelDistance(_xCoordinateBeforeFling, zoomParameters) > 0)
                {
                    AutoScale();
                }
            }
        }

        private void OnViewPortChanged(ViewPortFields viewPortFields)
        {
            using (SystemTrace.Measure())
            {
                // Because && binds tighter than ||, this reads as: a fling is in progress, or the
                // panel is in free-movement scale mode while a different panel scrolls.
                if (_flingIsInProgress || _panelViewModel.ScaleMode == ScaleMode.FreeMovement && IsAnotherPanelScrolling())
                {
                    var animationTimeMilliseconds = _flingTimeMilliseconds - (DateTime.UtcNow - _flingStartedTime).Milliseconds;
                    AutoScaleWithAnimation(animationTimeMilliseconds);
                }
            }
        }

        private bool IsAnotherPanelScrolling()
        {
            var scrollState = _chartContext.ScrollState;

            // A null ScrollingPanelContext means no panel is scrolling, and a match with this
            // panel means the scroll is its own, so both cases count as false.
            return scrollState.ScrollingPanelContext != null &&
                   scrollState.ScrollingPanelContext != _panelViewModel.PanelContext;
        }

        private IYTransformation GetYTransformation()
        {
            return _panelViewModel.GetYTransformationForScaleToFit();
        }

        private void AutoScaleWithAnimation(int animationTimeMilliseconds)
        {
            using (SystemTrace.Measure())
            {
                var yTransformation = GetYTransformation();

                // When the panel has no scale-to-fit target, no animation is started and the
                // current scale stays.
                if (yTransformation == null)
                {
                    return;
                }

                _yTransformationAnimation.AnimateTo(yTransformation, animationTimeMilliseconds);
            }
        }

        private void AutoScale()
        {
            Log("AutoScale");
            _panelViewModel.ScaleToFit();
        }

        private void Log(string message)
        {
            _panelViewModel.GetPrefixForLogs();
        }

        #region Dispose

        ~AutoScaleController()
        {
        }

        /// <summary>
        /// Only event handlers are detached; the animation and the panel are not disposed here.
        /// </summary>
        public void Dispose()
        {
            _flingEffect.FlingStarted -= OnFlingStarted;
            _flingEffect.FlingFinished -= OnFlingFinished;

            _viewPort.Changed -= OnViewPortChanged;
        }

        #endregion
    }
}
