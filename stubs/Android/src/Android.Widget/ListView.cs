using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Plain property here; Android's setter also sets DividerHeight from the drawable's
        /// height.
        /// </summary>
        public Android.Graphics.Drawables.Drawable Divider { get; set; }

        public int DividerHeight { get; set; }
    }
}
