using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    /// <summary>
    /// Android's interface also declares key and initialization callbacks.
    /// </summary>
    public interface IMovementMethod : IJavaObject
    {
        bool OnTouchEvent(TextView widget, ISpannable text, MotionEvent e);
    }
}
