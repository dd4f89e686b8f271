/*
 * Adds nothing to ImageView here; AndroidX's version tints image and background.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>An image view with AppCompat tinting; otherwise the platform ImageView.</summary>
    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
