using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class Space : View
    {
        public Space(Context context) : base(context) { }

        public Space(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Space(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public Space(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected Space(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
