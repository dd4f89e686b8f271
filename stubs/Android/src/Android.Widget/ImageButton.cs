using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Unlike Android's ImageButton, this stub is not made clickable or focusable.
    /// </summary>
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
