using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// A view whose children are the rows its adapter makes (one per item, rebuilt when the data change);
    /// PerformItemClick is how the device taps a row.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        public const long InvalidRowId = long.MinValue;

        private int _selectedPosition = InvalidPosition;
        private IOnItemClickListener _itemClickListener;
        private IOnItemSelectedListener _itemSelectedListener;

        protected AdapterView(Context context) : base(context) { }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

        internal virtual IAdapter RawAdapter => null;

        public int Count => RawAdapter?.Count ?? 0;

        public View EmptyView { get; set; }

        /// <summary>
        /// Fixed to 0 and Count - 1 because every item has a row; Android reports only the rows on
        /// screen.
        /// </summary>
        public int FirstVisiblePosition => 0;

        public int LastVisiblePosition => Count - 1;

        public virtual int SelectedItemPosition => _selectedPosition;

        public virtual long SelectedItemId => _selectedPosition < 0 ? InvalidRowId : RawAdapter.GetItemId(_selectedPosition);

        public virtual Java.Lang.Object SelectedItem => _selectedPosition < 0 || _selectedPosition >= Count ? null : RawAdapter.GetItem(_selectedPosition);

        /// <summary>
        /// GetChildAt(position) finds the row only because every item has a child here; Android
        /// keeps only on-screen rows, indexed from the first visible position.
        /// </summary>
        public virtual View SelectedView => GetChildAt(_selectedPosition);

        public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);

        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? InvalidRowId;

        public virtual void SetSelection(int position) => SelectPosition(position);

        /// <summary>Changes the selection and raises ItemSelected (or NothingSelected).</summary>
        internal void SelectPosition(int position)
        {
            if (position >= Count)
                position = Count - 1;
            if (position == _selectedPosition)
                return;
            _selectedPosition = position;
            if (position < 0)
            {
                _itemSelectedListener?.OnNothingSelected(this);
                NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
                return;
            }
            var view = GetChildAt(position);
            var id = RawAdapter.GetItemId(position);
            _itemSelectedListener?.OnItemSelected(this, view, position, id);
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));
        }

        public int GetPositionForView(View view)
        {
            while (view != null && view.Parent != this)
                view = view.Parent as View;
            return view == null ? InvalidPosition : IndexOfChild(view);
        }

        public IOnItemClickListener OnItemClickListener
        {
            get => _itemClickListener;
            set => _itemClickListener = value;
        }

        public IOnItemSelectedListener OnItemSelectedListener
        {
            get => _itemSelectedListener;
            set => _itemSelectedListener = value;
        }

        public void SetOnItemClickListener(IOnItemClickListener listener) => _itemClickListener = listener;

        public void SetOnItemSelectedListener(IOnItemSelectedListener listener) => _itemSelectedListener = listener;

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            var handled = false;
            if (_itemClickListener != null)
            {
                _itemClickListener.OnItemClick(this, view, position, id);
                handled = true;
            }
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this, view, position, id));
                handled = true;
            }
            return handled;
        }

        public bool PerformItemLongClick(View view, int position, long id)
        {
            var args = new ItemLongClickEventArgs(true, this, view, position, id);
            ItemLongClick?.Invoke(this, args);
            return ItemLongClick != null && args.Handled;
        }

        /// <summary>Asks the adapter for every row again.</summary>
        internal virtual void Populate()
        {
            var adapter = RawAdapter;
            base.RemoveAllViews();
            if (adapter == null)
                return;
            for (var i = 0; i < adapter.Count; i++)
            {
                // Passes no convertView, so adapters never get a recycled row, unlike Android,
                // which hands back scrapped rows.
                var row = MakeRow(adapter, i, null);
                base.AddView(row, -1, row.LayoutParameters ?? GenerateDefaultLayoutParams());
            }
            // Only the empty view changes here, and only when rows are rebuilt; Android also hides
            // the list itself while empty and applies this as soon as the empty view is set.
            if (EmptyView != null)
                EmptyView.Visibility = adapter.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
            if (_selectedPosition >= adapter.Count)
                SelectPosition(adapter.Count - 1);
        }

        internal void RemoveAllViewsOfSpinner() => base.RemoveAllViews();

        internal void AddViewOfSpinner(View row) => base.AddView(row, -1, row.LayoutParameters ?? GenerateDefaultLayoutParams());

        internal virtual View MakeRow(IAdapter adapter, int position, View convertView) => adapter.GetView(position, convertView, this);

        internal void Watch(IAdapter oldAdapter, IAdapter newAdapter)
        {
            if (oldAdapter is BaseAdapter oldBase)
                oldBase.DataSetChanged -= Populate;
            // Each DataSetChanged rebuilds rows at once; Android only requests a layout and makes
            // rows in the next pass.
            if (newAdapter is BaseAdapter newBase)
                newBase.DataSetChanged += Populate;
            Populate();
        }

        /// <summary>
        /// Android throws UnsupportedOperationException with these messages; this stub throws its
        /// base type RuntimeException, which a catch of the narrower type misses.
        /// </summary>
        public override void AddView(View child) => throw new Java.Lang.RuntimeException("addView(View) is not supported in AdapterView");

        public override void RemoveAllViews() => throw new Java.Lang.RuntimeException("removeAllViews() is not supported in AdapterView");

        public interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public interface IOnItemSelectedListener : IJavaObject
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);

            void OnNothingSelected(AdapterView parent);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id)
            {
                Handled = handled;
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent) => Parent = parent;

            public AdapterView Parent { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract T Adapter { get; set; }

        internal override IAdapter RawAdapter => Adapter;
    }
}
