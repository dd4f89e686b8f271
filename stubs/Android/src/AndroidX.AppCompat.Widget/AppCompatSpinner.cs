/*
 * Adds nothing to Spinner here; AndroidX's version tints its background.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>A spinner with AppCompat tinting; otherwise the platform Spinner.</summary>
    public class AppCompatSpinner : Spinner
    {
        public AppCompatSpinner(Context context) : base(context)
        {
        }

        public AppCompatSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AppCompatSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
