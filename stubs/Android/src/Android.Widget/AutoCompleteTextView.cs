using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>Keeps its adapter; suggestions are not shown.</summary>
    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }

        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public IListAdapter Adapter { get; set; }

        public void SetAdapter(IListAdapter adapter) => Adapter = adapter;

        public int Threshold { get; set; } = 2;
    }
}
