using Android.Graphics;

namespace Android.Views
{
    /// <summary>Passes touches inside a larger area of the parent on to the delegate view.</summary>
    public class TouchDelegate : Java.Lang.Object
    {
        private readonly Rect _bounds;
        private readonly View _delegateView;

        public TouchDelegate(Rect bounds, View delegateView)
        {
            _bounds = bounds;
            _delegateView = delegateView;
        }

        public virtual bool OnTouchEvent(MotionEvent e) =>
            _bounds.Contains((int)e.GetX(), (int)e.GetY()) && _delegateView.DispatchTouchEvent(e);
    }
}
