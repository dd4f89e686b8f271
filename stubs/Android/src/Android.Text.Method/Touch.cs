using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    /// <summary>The default touch handling of text (scrolling); nothing scrolls here.</summary>
    public static class Touch
    {
        public static bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e) => false;
    }
}
