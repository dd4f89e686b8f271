using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context) { }

        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public CheckedTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public CheckedTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Layout android:checked is ignored here, while Android uses it as the initial state.
        /// </summary>
        public bool Checked { get; set; }

        internal void SetCheckedState(bool value) => Checked = value;

        public void Toggle() => Checked = !Checked;
    }
}
