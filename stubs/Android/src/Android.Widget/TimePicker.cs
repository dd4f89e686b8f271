using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    /// <summary>Keeps an hour and a minute.</summary>
    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context) { }

        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected TimePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Hour { get; set; }

        public int Minute { get; set; }

        /// <summary>
        /// Null sets false here; Android's TimePicker ignores a null argument.
        /// </summary>
        public void SetIs24HourView(Java.Lang.Boolean is24HourView) => Is24HourView = is24HourView != null && (bool)is24HourView;

        public bool Is24HourView { get; private set; }
    }
}
