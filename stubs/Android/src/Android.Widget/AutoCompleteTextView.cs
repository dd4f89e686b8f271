using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>Keeps its adapter; suggestions are not shown as one types, but a tap shows the adapter's list (as Material's
    /// exposed drop-down menu does) and picking a row puts the item's text in the field.</summary>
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

        public override bool PerformClick()
        {
            var handled = base.PerformClick();
            if (Adapter == null || _popup?.IsShowing == true)
                return handled;
            _popup = new ListPopupWindow(Context) { AnchorView = this, Modal = true };
            _popup.SetAdapter(Adapter);
            _popup.ItemClick += (sender, e) =>
            {
                Text = Adapter.GetItem(e.Position)?.ToString();
                _popup.Dismiss();
            };
            _popup.Show();
            return true;
        }

        private ListPopupWindow _popup;
    }
}
