using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void OnApplyAttributes(IAttributeSet attrs)
        {
            base.OnApplyAttributes(attrs);
            Clickable = true;
        }
    }
}
