/*
 * Adds nothing to TextView here; AndroidX's adds tinting and auto-sizing.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>A text view with AppCompat tinting; otherwise the platform TextView.</summary>
    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
