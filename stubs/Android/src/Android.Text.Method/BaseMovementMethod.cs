using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    /// <summary>
    /// Only touch handling exists here; Android's class also handles keys.
    /// </summary>
    public class BaseMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public BaseMovementMethod() { }

        protected BaseMovementMethod(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual bool OnTouchEvent(TextView widget, ISpannable text, MotionEvent e) => false;
    }
}
