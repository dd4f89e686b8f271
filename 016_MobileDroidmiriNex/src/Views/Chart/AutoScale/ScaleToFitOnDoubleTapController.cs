/*
 * Turns a double tap on the Y axis into a scale-to-fit request on the panel view model. The
 * controller subscribes to the axis Touch event and passes every motion event to a
 * GestureDetector. On a recognised double tap, the detector calls DoubleTapRelayListener, which
 * runs the controller's OnDoubleTap. Dispose must be called to detach the handler from the axis.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.ViewModels.Chart.Panels;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.AutoScale
{
    public class ScaleToFitOnDoubleTapController : IDisposable
    {
        private readonly GestureDetector _gestureDetector;
        private readonly IPanelViewModel _panelViewModel;
        private readonly YAxis _yAxis;

        public ScaleToFitOnDoubleTapController(IPanelViewModel panelViewModel, YAxis yAxis)
        {
            _panelViewModel = panelViewModel;
            _yAxis = yAxis;
            _yAxis.Touch += OnTouch;
            var listener = new DoubleTapRelayListener(OnDoubleTap);
            _gestureDetector = new GestureDetector(yAxis.Context, listener);
        }

        private void OnDoubleTap()
        {
            _panelViewModel.ScaleToFit();
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            // The detector needs the whole event stream, including the down events, to recognise
            // two taps.
            _gestureDetector.OnTouchEvent(e.Event);
        }

        public void Dispose()
        {
            _yAxis.Touch -= OnTouch;
            _gestureDetector.Dispose();
        }
    }

    public class DoubleTapRelayListener : GestureDetector.SimpleOnGestureListener
    {
        private readonly Action _action;

        public DoubleTapRelayListener(Action action)
        {
            _action = action;
        }

        public override bool OnDoubleTap(MotionEvent e)
        {
            _action.Invoke();
            // The action runs first, then the base listener's result is returned unchanged.
            return base.OnDoubleTap(e);
        }
    }
}
