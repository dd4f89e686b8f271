/*
 * Imitates ViewPager by keeping only the current page instantiated. Populate destroys every other
 * page and creates the current page when it is missing, but only while the pager is attached and
 * no populate is already running. The Adapter setter and DataSetChanged first bring the item list
 * into line with the adapter, then call Populate.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    /// <summary>
    /// Shows one page of its adapter at a time: the current page is built (InstantiateItem) when the pager is attached
    /// and kept as its child; changing the current item drops the old page and raises the page events.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        private readonly List<ItemInfo> _items = new List<ItemInfo>();
        private readonly List<IOnPageChangeListener> _pageChangeListeners = new List<IOnPageChangeListener>();
        private readonly List<IOnAdapterChangeListener> _adapterChangeListeners = new List<IOnAdapterChangeListener>();
        private PagerAdapter _adapter;
        private int _currentItem;
        private int _offscreenPageLimit = 1;
        private bool _populating;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public event EventHandler<PageScrolledEventArgs> PageScrolled;

        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        public virtual PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                var old = _adapter;
                if (old != null)
                {
                    old.RemoveObserver(DataSetChanged);
                    old.StartUpdate(this);
                    foreach (var item in _items.ToList())
                        old.DestroyItem(this, item.Position, item.Object);
                    old.FinishUpdate(this);
                    _items.Clear();
                }

                _adapter = value;
                _currentItem = 0;
                if (value != null)
                {
                    value.AddObserver(DataSetChanged);
                    Populate();
                }

                foreach (var listener in _adapterChangeListeners.ToList())
                    listener.OnAdapterChanged(this, old, value);
            }
        }

        public virtual int CurrentItem
        {
            get => _currentItem;
            set => SetCurrentItem(value, true);
        }

        public virtual int OffscreenPageLimit
        {
            get => _offscreenPageLimit;
            // The limit is clamped to at least one, as in the library, yet Populate builds only
            // the current page whatever the limit is.
            set => _offscreenPageLimit = Math.Max(1, value);
        }

        /// <summary>
        /// Always idle in this stub.
        /// </summary>
        public int ScrollState => ScrollStateIdle;

        /// <summary>
        /// smoothScroll is ignored: the page changes at once, and only OnPageSelected and
        /// PageSelected are raised, never the scroll events.
        /// </summary>
        public virtual void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter == null || _adapter.Count <= 0)
                return;
            item = Math.Max(0, Math.Min(item, _adapter.Count - 1));
            var changed = item != _currentItem;
            _currentItem = item;
            Populate();
            if (changed)
                DispatchPageSelected(item);
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => _pageChangeListeners.Add(listener);

        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => _pageChangeListeners.Remove(listener);

        public void ClearOnPageChangeListeners() => _pageChangeListeners.Clear();

        public void AddOnAdapterChangeListener(IOnAdapterChangeListener listener) => _adapterChangeListeners.Add(listener);

        public void RemoveOnAdapterChangeListener(IOnAdapterChangeListener listener) => _adapterChangeListeners.Remove(listener);

        /// <summary>
        /// Answers by page index rather than scroll offset: it can scroll left only past page 0,
        /// and right only before the last page.
        /// </summary>
        public override bool CanScrollHorizontally(int direction)
        {
            if (_adapter == null)
                return false;
            return direction < 0 ? _currentItem > 0 : _currentItem < _adapter.Count - 1;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            Populate();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
        }

        private void DataSetChanged()
        {
            if (_adapter == null)
                return;
            var count = _adapter.Count;
            var needPopulate = false;
            _adapter.StartUpdate(this);
            foreach (var item in _items.ToList())
            {
                var newPosition = _adapter.GetItemPosition(item.Object);
                if (newPosition == PagerAdapter.PositionUnchanged)
                    continue;
                if (newPosition == PagerAdapter.PositionNone)
                {
                    _items.Remove(item);
                    _adapter.DestroyItem(this, item.Position, item.Object);
                    needPopulate = true;
                    continue;
                }

                if (item.Position != newPosition)
                {
                    if (item.Position == _currentItem)
                        _currentItem = newPosition;
                    item.Position = newPosition;
                    needPopulate = true;
                }
            }

            _adapter.FinishUpdate(this);
            _currentItem = count == 0 ? 0 : Math.Max(0, Math.Min(_currentItem, count - 1));
            if (needPopulate || _items.Count == 0)
                Populate();
        }

        private void Populate()
        {
            if (_adapter == null || _populating || !IsAttachedToWindow)
                return;
            _populating = true;
            try
            {
                var count = _adapter.Count;
                _adapter.StartUpdate(this);
                foreach (var item in _items.Where(i => i.Position != _currentItem || i.Position >= count).ToList())
                {
                    _items.Remove(item);
                    _adapter.DestroyItem(this, item.Position, item.Object);
                }

                ItemInfo current = null;
                if (count > 0)
                {
                    current = _items.FirstOrDefault(i => i.Position == _currentItem);
                    if (current == null)
                    {
                        current = new ItemInfo { Position = _currentItem, Object = _adapter.InstantiateItem(this, _currentItem) };
                        _items.Add(current);
                    }

                    _adapter.SetPrimaryItem(this, _currentItem, current.Object);
                }

                _adapter.FinishUpdate(this);
            }
            finally
            {
                _populating = false;
            }
        }

        private void DispatchPageSelected(int position)
        {
            foreach (var listener in _pageChangeListeners.ToList())
                listener.OnPageSelected(position);
            PageSelected?.Invoke(this, new PageSelectedEventArgs(position));
        }

        private sealed class ItemInfo
        {
            public int Position;
            public Java.Lang.Object Object;
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);

            void OnPageSelected(int position);

            void OnPageScrollStateChanged(int state);
        }

        public interface IOnAdapterChangeListener : IJavaObject
        {
            void OnAdapterChanged(ViewPager viewPager, PagerAdapter oldAdapter, PagerAdapter newAdapter);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) => Position = position;

            public int Position { get; }
        }

        public class PageScrolledEventArgs : EventArgs
        {
            public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels)
            {
                Position = position;
                PositionOffset = positionOffset;
                PositionOffsetPixels = positionOffsetPixels;
            }

            public int Position { get; }

            public float PositionOffset { get; }

            public int PositionOffsetPixels { get; }
        }

        public class PageScrollStateChangedEventArgs : EventArgs
        {
            public PageScrollStateChangedEventArgs(int state) => State = state;

            public int State { get; }
        }
    }
}
