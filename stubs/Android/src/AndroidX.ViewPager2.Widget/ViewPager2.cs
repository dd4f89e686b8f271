/*
 * Unlike AndroidX's ViewPager2, which hosts a RecyclerView and keeps neighbouring pages, this stub
 * holds only the current page's holder as its one child and rebuilds it on every page or data
 * change; no scrolling takes place.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager2.Widget
{
    /// <summary>Shows the current page of a RecyclerView adapter as its one child; changing the page raises the callbacks.</summary>
    public sealed class ViewPager2 : ViewGroup
    {
        public const int OrientationHorizontal = 0;
        public const int OrientationVertical = 1;
        public const int ScrollStateIdle = 0;
        public const int OffscreenPageLimitDefault = -1;

        private readonly List<OnPageChangeCallback> _callbacks = new List<OnPageChangeCallback>();
        private readonly Observer _observer;
        private RecyclerView.Widget.RecyclerView.Adapter _adapter;
        private RecyclerView.Widget.RecyclerView.ViewHolder _page;
        private int _currentItem;

        public ViewPager2(Context context) : this(context, null)
        {
        }

        public ViewPager2(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _observer = new Observer(this);
        }

        private ViewPager2(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _observer = new Observer(this);
        }

        public RecyclerView.Widget.RecyclerView.Adapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                {
                    _adapter.UnregisterAdapterDataObserver(_observer);
                    DropPage();
                    _adapter.OnDetachedFromRecyclerView(null);
                }

                _adapter = value;
                _currentItem = 0;
                if (value != null)
                {
                    value.RegisterAdapterDataObserver(_observer);
                    value.OnAttachedToRecyclerView(null);
                }

                Populate();
            }
        }

        public int CurrentItem
        {
            get => _currentItem;
            set => SetCurrentItem(value, true);
        }

        public int Orientation { get; set; } = OrientationHorizontal;

        /// <summary>
        /// Orientation, OffscreenPageLimit and UserInputEnabled are only stored; AndroidX rejects
        /// an OffscreenPageLimit below 1 other than the default -1, which this setter does not.
        /// </summary>
        public int OffscreenPageLimit { get; set; } = OffscreenPageLimitDefault;

        public bool UserInputEnabled { get; set; } = true;

        public int ScrollState => ScrollStateIdle;

        /// <summary>
        /// smoothScroll is ignored and only OnPageSelected is raised; OnPageScrolled and
        /// OnPageScrollStateChanged are never called here, and ScrollState stays idle.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter == null || _adapter.ItemCount <= 0)
                return;
            item = Math.Max(0, Math.Min(item, _adapter.ItemCount - 1));
            if (item == _currentItem && _page != null)
                return;
            _currentItem = item;
            DropPage();
            Populate();
            foreach (var callback in _callbacks.ToList())
                callback.OnPageSelected(item);
        }

        public void RegisterOnPageChangeCallback(OnPageChangeCallback callback) => _callbacks.Add(callback);

        public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback) => _callbacks.Remove(callback);

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            Populate();
        }

        private void DataChanged()
        {
            DropPage();
            var count = _adapter?.ItemCount ?? 0;
            _currentItem = count == 0 ? 0 : Math.Min(_currentItem, count - 1);
            Populate();
        }

        private void Populate()
        {
            if (_adapter == null || _page != null || !IsAttachedToWindow || _adapter.ItemCount <= 0)
                return;
            var type = _adapter.GetItemViewType(_currentItem);
            var holder = _adapter.CreateViewHolder(this, type);
            _page = holder;
            AddView(holder.ItemView, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
            _adapter.BindViewHolder(holder, _currentItem);
            _adapter.OnViewAttachedToWindow(holder);
        }

        private void DropPage()
        {
            var page = _page;
            if (page == null)
                return;
            _page = null;
            RemoveView(page.ItemView);
            _adapter?.OnViewDetachedFromWindow(page);
            _adapter?.OnViewRecycled(page);
        }

        private sealed class Observer : RecyclerView.Widget.RecyclerView.AdapterDataObserver
        {
            private readonly ViewPager2 _owner;

            public Observer(ViewPager2 owner) => _owner = owner;

            public override void OnChanged() => _owner.DataChanged();

            public override void OnItemRangeChanged(int positionStart, int itemCount) => _owner.DataChanged();

            public override void OnItemRangeInserted(int positionStart, int itemCount) => _owner.DataChanged();

            public override void OnItemRangeRemoved(int positionStart, int itemCount) => _owner.DataChanged();

            public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount) => _owner.DataChanged();
        }

        public abstract class OnPageChangeCallback : Java.Lang.Object
        {
            protected OnPageChangeCallback()
            {
            }

            protected OnPageChangeCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
            {
            }

            public virtual void OnPageSelected(int position)
            {
            }

            public virtual void OnPageScrollStateChanged(int state)
            {
            }
        }
    }
}
