using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    /// <summary>Two fingers apart or together: begin when the second finger goes down, scale as they move, end when one lifts.</summary>
    public class ScaleGestureDetector : Java.Lang.Object
    {
        private readonly IOnScaleGestureListener _listener;
        private bool _inProgress;

        /// <summary>
        /// Context is unused; Android reads its span slop and minimum span from it.
        /// </summary>
        public ScaleGestureDetector(Context context, IOnScaleGestureListener listener) => _listener = listener;

        protected ScaleGestureDetector(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool IsInProgress => _inProgress;

        public float FocusX { get; private set; }
        public float FocusY { get; private set; }
        public float CurrentSpan => (float)System.Math.Sqrt(CurrentSpanX * CurrentSpanX + CurrentSpanY * CurrentSpanY);
        public float CurrentSpanX { get; private set; }
        public float CurrentSpanY { get; private set; }
        public float PreviousSpan => (float)System.Math.Sqrt(PreviousSpanX * PreviousSpanX + PreviousSpanY * PreviousSpanY);
        public float PreviousSpanX { get; private set; }
        public float PreviousSpanY { get; private set; }
        public float ScaleFactor => PreviousSpan > 0 ? CurrentSpan / PreviousSpan : 1f;
        public long EventTime { get; private set; }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            EventTime = e.EventTime;
            var action = e.Action & MotionEventActions.Mask;
            if (e.PointerCount < 2 || action == MotionEventActions.Up || action == MotionEventActions.Cancel)
            {
                End();
                return true;
            }
            // Only the first two pointers count; Android averages every pointer's distance from
            // the focus.
            var spanX = System.Math.Abs(e.GetX(1) - e.GetX(0));
            var spanY = System.Math.Abs(e.GetY(1) - e.GetY(0));
            FocusX = (e.GetX(0) + e.GetX(1)) / 2;
            FocusY = (e.GetY(0) + e.GetY(1)) / 2;
            if (action == MotionEventActions.PointerUp)
            {
                End();
                return true;
            }
            // Begins at once with no threshold; Android waits until the span reaches its minimum
            // and moves past the slop.
            if (!_inProgress)
            {
                PreviousSpanX = CurrentSpanX = spanX;
                PreviousSpanY = CurrentSpanY = spanY;
                _inProgress = _listener.OnScaleBegin(this);
                return true;
            }
            CurrentSpanX = spanX;
            CurrentSpanY = spanY;
            if (_listener.OnScale(this))
            {
                PreviousSpanX = CurrentSpanX;
                PreviousSpanY = CurrentSpanY;
            }
            return true;
        }

        private void End()
        {
            if (!_inProgress)
                return;
            _inProgress = false;
            _listener.OnScaleEnd(this);
        }

        public interface IOnScaleGestureListener : IJavaObject
        {
            bool OnScale(ScaleGestureDetector detector);

            bool OnScaleBegin(ScaleGestureDetector detector);

            void OnScaleEnd(ScaleGestureDetector detector);
        }

        public class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
        {
            public SimpleOnScaleGestureListener() { }

            protected SimpleOnScaleGestureListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public virtual bool OnScale(ScaleGestureDetector detector) => false;

            public virtual bool OnScaleBegin(ScaleGestureDetector detector) => true;

            public virtual void OnScaleEnd(ScaleGestureDetector detector) { }
        }
    }
}
