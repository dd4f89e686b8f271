using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>Shows the row of the selected item; a tap opens the drop-down list (a ListPopupWindow) and picking a row selects it.</summary>
    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        private ISpinnerAdapter _adapter;

        protected AbsSpinner(Context context) : base(context) { }

        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected AbsSpinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected AbsSpinner(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected AbsSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override ISpinnerAdapter Adapter
        {
            get => _adapter;
            set
            {
                var old = _adapter;
                _adapter = value;
                Watch(old, value);
                // A selection already made is kept when the adapter is replaced, unlike Android,
                // which resets it to 0, or to none when the adapter is empty.
                if (SelectedItemPosition < 0 && value?.Count > 0)
                    SelectPosition(0);
            }
        }

        public void SetSelection(int position, bool animate) => SetSelection(position);

        public override void SetSelection(int position)
        {
            SelectPosition(position);
            Populate();
        }

        /// <summary>Only the selected item's row is shown.</summary>
        internal override void Populate()
        {
            base.RemoveAllViewsOfSpinner();
            var adapter = Adapter;
            if (adapter == null || adapter.Count == 0)
                return;
            var position = System.Math.Clamp(SelectedItemPosition, 0, adapter.Count - 1);
            var row = adapter.GetView(position, null, this);
            AddViewOfSpinner(row);
        }
    }

    public class Spinner : AbsSpinner
    {
        private ListPopupWindow _popup;

        public Spinner(Context context) : base(context) { }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool IsDropDownShowing => _popup?.IsShowing == true;

        /// <summary>
        /// Only stored: the popup here does not use this width, unlike Android, where it sizes the
        /// drop-down.
        /// </summary>
        public int DropDownWidth { get; set; } = ViewGroup.LayoutParams.WrapContent;

        /// <summary>
        /// Only stored: nothing here shows it, unlike Android's dialog-mode spinner, which shows it
        /// as the title.
        /// </summary>
        public string Prompt { get; set; }

        public override bool PerformClick()
        {
            var handled = base.PerformClick();
            if (!IsDropDownShowing && Adapter != null)
            {
                _popup = new ListPopupWindow(Context) { AnchorView = this, Modal = true };
                _popup.SetAdapter(new DropDownAdapter(Adapter));
                _popup.ItemClick += (sender, e) =>
                {
                    SetSelection(e.Position);
                    _popup.Dismiss();
                };
                _popup.Show();
                _popup.SetSelection(SelectedItemPosition);
                handled = true;
            }
            return handled;
        }

        /// <summary>The spinner's adapter as a list adapter whose rows are its drop-down views.</summary>
        private sealed class DropDownAdapter : BaseAdapter
        {
            private readonly ISpinnerAdapter _adapter;

            public DropDownAdapter(ISpinnerAdapter adapter) => _adapter = adapter;

            public override int Count => _adapter.Count;

            public override Java.Lang.Object GetItem(int position) => _adapter.GetItem(position);

            public override long GetItemId(int position) => _adapter.GetItemId(position);

            public override View GetView(int position, View convertView, ViewGroup parent) => _adapter.GetDropDownView(position, convertView, parent);
        }
    }
}
