using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        private IListAdapter _adapter;
        private readonly HashSet<int> _checked = new HashSet<int>();

        protected AbsListView(Context context) : base(context) { }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                var old = _adapter;
                _adapter = value;
                _checked.Clear();
                Watch(old, value);
            }
        }

        public virtual ChoiceMode ChoiceMode { get; set; }

        public int CheckedItemPosition => ChoiceMode == ChoiceMode.Single && _checked.Count == 1 ? _checked.First() : InvalidPosition;

        public int CheckedItemCount => _checked.Count;

        public bool IsItemChecked(int position) => _checked.Contains(position);

        public void SetItemChecked(int position, bool value)
        {
            if (ChoiceMode == ChoiceMode.None)
                return;
            if (value && ChoiceMode == ChoiceMode.Single)
            {
                foreach (var other in _checked)
                    (GetChildAt(other) as CheckedTextView)?.SetCheckedState(false);
                _checked.Clear();
            }
            if (value)
                _checked.Add(position);
            else
                _checked.Remove(position);
            (GetChildAt(position) as CheckedTextView)?.SetCheckedState(value);
        }

        public void ClearChoices() => _checked.Clear();

        public override bool PerformItemClick(View view, int position, long id)
        {
            if (ChoiceMode == ChoiceMode.Single)
                SetItemChecked(position, true);
            else if (ChoiceMode != ChoiceMode.None)
                SetItemChecked(position, !IsItemChecked(position));
            return base.PerformItemClick(view, position, id);
        }

        /// <summary>
        /// Does nothing here; Android scrolls the list to bring that row on screen.
        /// </summary>
        public void SmoothScrollToPosition(int position) { }
    }
}
