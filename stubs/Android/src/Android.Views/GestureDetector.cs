using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    /// <summary>Turns touches into gestures: down, scroll, single tap, double tap (second down within 300 ms), long press (held 500 ms unmoved), fling.</summary>
    public class GestureDetector : Java.Lang.Object
    {
        private const long DoubleTapTimeout = 300;
        private const long LongPressTimeout = 500;
        private const float TouchSlop = 8;
        private const float MinFlingVelocity = 50;

        private readonly IOnGestureListener _listener;
        private MotionEvent _down;
        private MotionEvent _previousUp;
        private float _lastX;
        private float _lastY;
        private bool _scrolling;
        private bool _isDoubleTap;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            _listener = listener;
            DoubleTapListener = listener as IOnDoubleTapListener;
        }

        public GestureDetector(IOnGestureListener listener) : this(null, listener) { }

        protected GestureDetector(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool IsLongpressEnabled { get; set; } = true;

        public IOnDoubleTapListener DoubleTapListener { get; private set; }

        public void SetOnDoubleTapListener(IOnDoubleTapListener listener) => DoubleTapListener = listener;

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            var handled = false;
            switch (e.Action & MotionEventActions.Mask)
            {
                case MotionEventActions.Down:
                    _isDoubleTap = _previousUp != null && e.EventTime - _previousUp.EventTime <= DoubleTapTimeout;
                    if (_isDoubleTap && DoubleTapListener != null)
                        handled |= DoubleTapListener.OnDoubleTap(_down) | DoubleTapListener.OnDoubleTapEvent(e);
                    _down = MotionEvent.Obtain(e);
                    _lastX = e.GetX();
                    _lastY = e.GetY();
                    _scrolling = false;
                    handled |= _listener.OnDown(e);
                    break;
                case MotionEventActions.Move:
                    if (_down == null)
                        break;
                    float dx = _lastX - e.GetX(), dy = _lastY - e.GetY();
                    if (!_scrolling && System.Math.Abs(e.GetX() - _down.GetX()) < TouchSlop && System.Math.Abs(e.GetY() - _down.GetY()) < TouchSlop)
                        break;
                    _scrolling = true;
                    handled |= _listener.OnScroll(_down, e, dx, dy);
                    _lastX = e.GetX();
                    _lastY = e.GetY();
                    break;
                case MotionEventActions.Up:
                    if (_down == null)
                        break;
                    // Long press is judged only here, when the finger lifts after 500 ms. Android
                    // fires OnLongPress from a timer while the finger is still down, and it also
                    // calls OnShowPress, which this stub never calls.
                    var held = e.EventTime - _down.EventTime;
                    if (_isDoubleTap && DoubleTapListener != null)
                        handled |= DoubleTapListener.OnDoubleTapEvent(e);
                    else if (!_scrolling && IsLongpressEnabled && held >= LongPressTimeout)
                        _listener.OnLongPress(_down);
                    else if (!_scrolling)
                    {
                        handled |= _listener.OnSingleTapUp(e);
                        // Called at once, together with OnSingleTapUp; Android waits out the
                        // double-tap timeout and skips this call when a second tap follows.
                        DoubleTapListener?.OnSingleTapConfirmed(e);
                    }
                    else if (held > 0)
                    {
                        // Average speed over the whole gesture in pixels per second; Android
                        // measures fling speed with a VelocityTracker over recent movement.
                        float vx = (e.GetX() - _down.GetX()) * 1000f / held, vy = (e.GetY() - _down.GetY()) * 1000f / held;
                        if (System.Math.Abs(vx) > MinFlingVelocity || System.Math.Abs(vy) > MinFlingVelocity)
                            handled |= _listener.OnFling(_down, e, vx, vy);
                    }
                    _previousUp = _isDoubleTap ? null : MotionEvent.Obtain(e);
                    _down = null;
                    break;
                case MotionEventActions.Cancel:
                    _down = null;
                    _previousUp = null;
                    break;
            }
            return handled;
        }

        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);

            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            void OnLongPress(MotionEvent e);

            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

            void OnShowPress(MotionEvent e);

            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);

            bool OnDoubleTapEvent(MotionEvent e);

            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public SimpleOnGestureListener() { }

            protected SimpleOnGestureListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public virtual bool OnDown(MotionEvent e) => false;

            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;

            public virtual void OnLongPress(MotionEvent e) { }

            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;

            public virtual void OnShowPress(MotionEvent e) { }

            public virtual bool OnSingleTapUp(MotionEvent e) => false;

            public virtual bool OnDoubleTap(MotionEvent e) => false;

            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;

            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }
    }
}
