using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public Switch(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string TextOn { get; set; }

        public string TextOff { get; set; }
    }
}
