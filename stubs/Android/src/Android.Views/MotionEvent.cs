namespace Android.Views
{
    /// <summary>A touch as the device reports it: action, pointer positions (relative to the view) and raw screen positions.</summary>
    public sealed class MotionEvent : InputEvent
    {
        private float[] _xs;
        private float[] _ys;
        private float _offsetX;
        private float _offsetY;

        private MotionEvent(long downTime, long eventTime, MotionEventActions action, float[] xs, float[] ys, MetaKeyStates metaState)
        {
            DownTime = downTime;
            EventTime = eventTime;
            Action = action;
            _xs = xs;
            _ys = ys;
            MetaState = metaState;
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) =>
            new MotionEvent(downTime, eventTime, action, new[] { x }, new[] { y }, metaState);

        public static MotionEvent Obtain(long downTime, long eventTime, int action, float x, float y, int metaState) =>
            Obtain(downTime, eventTime, (MotionEventActions)action, x, y, (MetaKeyStates)metaState);

        /// <summary>Several fingers at once (a pinch); the stand-in's own overload.</summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float[] xs, float[] ys) =>
            new MotionEvent(downTime, eventTime, action, (float[])xs.Clone(), (float[])ys.Clone(), 0);

        public static MotionEvent Obtain(MotionEvent other)
        {
            var copy = new MotionEvent(other.DownTime, other.EventTime, other.Action, (float[])other._xs.Clone(), (float[])other._ys.Clone(), other.MetaState);
            copy._offsetX = other._offsetX;
            copy._offsetY = other._offsetY;
            return copy;
        }

        public MotionEventActions Action { get; set; }

        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;

        public int ActionIndex => ((int)Action & (int)MotionEventActions.PointerIndexMask) >> 8;

        public long DownTime { get; }

        public override long EventTime { get; }

        public MetaKeyStates MetaState { get; }

        /// <summary>
        /// Always 0 here; Android may report ambiguous-gesture or deep-press.
        /// </summary>
        public int Classification => 0;

        public int PointerCount => _xs.Length;

        /// <summary>
        /// Id equals index here; Android keeps each pointer's id across events, so they differ
        /// after an earlier finger lifts.
        /// </summary>
        public int GetPointerId(int pointerIndex) => pointerIndex;

        public int FindPointerIndex(int pointerId) => pointerId >= 0 && pointerId < _xs.Length ? pointerId : -1;

        public float GetX() => GetX(0);

        public float GetY() => GetY(0);

        public float GetX(int pointerIndex) => _xs[pointerIndex] + _offsetX;

        public float GetY(int pointerIndex) => _ys[pointerIndex] + _offsetY;

        public float X => GetX();

        public float Y => GetY();

        public float RawX => _xs[0];

        public float RawY => _ys[0];

        public void OffsetLocation(float deltaX, float deltaY)
        {
            _offsetX += deltaX;
            _offsetY += deltaY;
        }

        public void SetLocation(float x, float y)
        {
            _offsetX = x - _xs[0];
            _offsetY = y - _ys[0];
        }

        /// <summary>
        /// Empty here, so the event stays usable; Android returns it to a pool and it must not be
        /// used after.
        /// </summary>
        public void Recycle() { }
    }
}
