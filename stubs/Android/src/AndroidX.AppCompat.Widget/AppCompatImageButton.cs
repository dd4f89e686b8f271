/*
 * Adds nothing to ImageButton here; AndroidX's version tints image and background.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    /// <summary>An image button with AppCompat tinting; otherwise the platform ImageButton.</summary>
    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
