/*
 * Imitates RecyclerView by rebuilding every row on each layout pass. Changing the adapter or
 * layout manager, attaching, or a full data change detaches all holders, has the layout manager
 * fill again through the recycler, and recycles what was not reused. Range notifications patch
 * holder positions in place while rows already exist, and fall back to a full pass otherwise.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// A list that asks its adapter for every row (no scrolling window) and keeps the row views as its children, in
    /// adapter order; adapter notifications re-ask it. Rows are laid out while the list is attached to the window.
    /// </summary>
    public partial class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const long NoId = -1;
        public const int InvalidType = -1;
        public const int Horizontal = 0;
        public const int Vertical = 1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        private readonly List<ViewHolder> _holders = new List<ViewHolder>();
        private readonly List<ItemDecoration> _itemDecorations = new List<ItemDecoration>();
        private readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        private readonly Recycler _recycler;
        private readonly AdapterObserver _observer;
        private Adapter _adapter;
        private LayoutManager _layoutManager;
        private ItemAnimator _itemAnimator = new DefaultItemAnimator();
        private bool _inLayout;
        private bool _layoutRequested;

        public RecyclerView(Context context) : this(context, null)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _recycler = new Recycler(this);
            _observer = new AdapterObserver(this);
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _recycler = new Recycler(this);
            _observer = new AdapterObserver(this);
        }

        /// <summary>
        /// Always idle in this stub, whereas the library reports dragging or settling while a
        /// scroll runs.
        /// </summary>
        public int ScrollState => ScrollStateIdle;

        public bool HasFixedSize { get; private set; }

        public virtual bool NestedScrollingEnabled { get; set; } = true;

        public int ItemDecorationCount => _itemDecorations.Count;

        internal IReadOnlyList<ViewHolder> Holders => _holders;

        internal Recycler RecyclerInternal => _recycler;

        public virtual Adapter GetAdapter() => _adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            SwapAdapter(adapter);
        }

        public virtual void SwapAdapter(Adapter adapter, bool removeAndRecycleExistingViews = true)
        {
            if (_adapter == adapter)
                return;
            var old = _adapter;
            if (old != null)
            {
                old.UnregisterAdapterDataObserver(_observer);
                RemoveAllRows();
                old.OnDetachedFromRecyclerView(this);
            }

            _recycler.Clear();
            _adapter = adapter;
            if (adapter != null)
            {
                adapter.RegisterAdapterDataObserver(_observer);
                adapter.OnAttachedToRecyclerView(this);
            }

            RequestRowsLayout();
        }

        public virtual LayoutManager GetLayoutManager() => _layoutManager;

        public virtual void SetLayoutManager(LayoutManager layout)
        {
            if (_layoutManager == layout)
                return;
            if (_layoutManager != null)
            {
                RemoveAllRows();
                _layoutManager.SetRecyclerView(null);
            }

            _layoutManager = layout;
            layout?.SetRecyclerView(this);
            RequestRowsLayout();
        }

        public virtual ItemAnimator GetItemAnimator() => _itemAnimator;

        public virtual void SetItemAnimator(ItemAnimator animator) => _itemAnimator = animator;

        public void SetHasFixedSize(bool hasFixedSize) => HasFixedSize = hasFixedSize;

        public virtual void AddItemDecoration(ItemDecoration decor) => _itemDecorations.Add(decor);

        public virtual void AddItemDecoration(ItemDecoration decor, int index) => _itemDecorations.Insert(index < 0 ? _itemDecorations.Count : index, decor);

        public virtual void RemoveItemDecoration(ItemDecoration decor) => _itemDecorations.Remove(decor);

        public ItemDecoration GetItemDecorationAt(int index) => _itemDecorations[index];

        public virtual void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);

        public virtual void RemoveOnScrollListener(OnScrollListener listener) => _scrollListeners.Remove(listener);

        public virtual void ClearOnScrollListeners() => _scrollListeners.Clear();

        public virtual void ScrollToPosition(int position) => _layoutManager?.ScrollToPosition(position);

        /// <summary>
        /// Runs with no animation: it only hands the position to the layout manager, unlike the
        /// library, which scrolls smoothly.
        /// </summary>
        public virtual void SmoothScrollToPosition(int position) => ScrollToPosition(position);

        /// <summary>
        /// An empty body, since this stub never has a running scroll to stop.
        /// </summary>
        public virtual void StopScroll()
        {
        }

        public virtual void SmoothScrollBy(int dx, int dy)
        {
            ScrollBy(dx, dy);
        }

        /// <summary>
        /// Moves no content. The library scrolls through the layout manager and reports the
        /// distance it actually consumed, but this stub only passes the requested deltas to the
        /// scroll listeners.
        /// </summary>
        public override void ScrollBy(int x, int y)
        {
            foreach (var listener in _scrollListeners.ToList())
                listener.OnScrolled(this, x, y);
        }

        public ViewHolder GetChildViewHolder(View child) => _holders.FirstOrDefault(h => h.ItemView == child);

        public ViewHolder FindContainingViewHolder(View view)
        {
            while (view != null)
            {
                if (view.Parent == this)
                    return GetChildViewHolder(view);
                view = view.Parent as View;
            }

            return null;
        }

        public int GetChildAdapterPosition(View child) => GetChildViewHolder(child)?.AdapterPosition ?? NoPosition;

        public int GetChildLayoutPosition(View child) => GetChildViewHolder(child)?.LayoutPosition ?? NoPosition;

        public ViewHolder FindViewHolderForAdapterPosition(int position) => _holders.FirstOrDefault(h => h.PositionInternal == position);

        /// <summary>
        /// Layout and adapter positions are the same here, because no pending adapter updates are
        /// kept apart from the layout.
        /// </summary>
        public ViewHolder FindViewHolderForLayoutPosition(int position) => FindViewHolderForAdapterPosition(position);

        public ViewHolder FindViewHolderForItemId(long id) => _holders.FirstOrDefault(h => h.ItemId == id);

        /// <summary>
        /// Always null in this stub, whereas the library returns the topmost child whose bounds
        /// contain the point.
        /// </summary>
        public View FindChildViewUnder(float x, float y) => null;

        public bool IsComputingLayout => _inLayout;

        /// <summary>
        /// Always false, because no item animations run here.
        /// </summary>
        public bool IsAnimating => false;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            RequestRowsLayout();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
        }

        /// <summary>Builds the rows again from the adapter (Android's layout pass), now if attached, else on attach.</summary>
        internal void RequestRowsLayout()
        {
            if (_inLayout)
            {
                _layoutRequested = true;
                return;
            }

            if (!IsAttachedToWindow)
                return;
            var passes = 0;
            do
            {
                _layoutRequested = false;
                LayoutRows();
            }
            while (_layoutRequested && ++passes < 10);
        }

        private void LayoutRows()
        {
            _inLayout = true;
            try
            {
                foreach (var holder in _holders.ToList())
                    DetachRow(holder, true);
                _holders.Clear();
                if (_adapter != null && _layoutManager != null)
                    _layoutManager.OnLayoutChildren(_recycler, new State(_adapter.ItemCount));
                _recycler.RecycleScrap();
            }
            finally
            {
                _inLayout = false;
            }
        }

        internal void AddRow(View child, int index)
        {
            var holder = _recycler.TakeLaidOut(child);
            if (holder == null)
            {
                AddView(child, index);
                return;
            }

            index = index < 0 || index > _holders.Count ? _holders.Count : index;
            _holders.Insert(index, holder);
            holder.OwnerRecyclerView = this;
            AddView(child, index);
            _adapter?.OnViewAttachedToWindow(holder);
        }

        internal void RemoveAllRows()
        {
            foreach (var holder in _holders.ToList())
            {
                DetachRow(holder, false);
                _recycler.Recycle(holder);
            }

            _holders.Clear();
            RemoveAllViews();
        }

        private void DetachRow(ViewHolder holder, bool toScrap)
        {
            if (holder.ItemView.Parent == this)
                RemoveView(holder.ItemView);
            _adapter?.OnViewDetachedFromWindow(holder);
            if (toScrap)
                _recycler.Scrap(holder);
        }

        private void OnItemRangeInserted(int positionStart, int itemCount)
        {
            if (!CanUpdateRows())
            {
                RequestRowsLayout();
                return;
            }

            foreach (var holder in _holders.Where(h => h.PositionInternal >= positionStart))
                holder.PositionInternal += itemCount;
            _inLayout = true;
            try
            {
                for (var i = 0; i < itemCount; i++)
                {
                    var position = positionStart + i;
                    var view = _recycler.GetViewForPosition(position);
                    AddRow(view, position);
                }
            }
            finally
            {
                _inLayout = false;
            }

            FinishUpdate();
        }

        private void OnItemRangeRemoved(int positionStart, int itemCount)
        {
            if (!CanUpdateRows())
            {
                RequestRowsLayout();
                return;
            }

            foreach (var holder in _holders.Where(h => h.PositionInternal >= positionStart && h.PositionInternal < positionStart + itemCount).ToList())
            {
                _holders.Remove(holder);
                DetachRow(holder, false);
                holder.PositionInternal = NoPosition;
                _recycler.Recycle(holder);
            }

            foreach (var holder in _holders.Where(h => h.PositionInternal >= positionStart + itemCount))
                holder.PositionInternal -= itemCount;
            FinishUpdate();
        }

        private void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload)
        {
            if (!CanUpdateRows())
            {
                RequestRowsLayout();
                return;
            }

            _inLayout = true;
            try
            {
                for (var position = positionStart; position < positionStart + itemCount; position++)
                {
                    var holder = FindViewHolderForAdapterPosition(position);
                    if (holder == null)
                        continue;
                    if (holder.ItemViewType != _adapter.GetItemViewType(position))
                    {
                        _layoutRequested = true;
                        continue;
                    }

                    _adapter.BindViewHolder(holder, position, payload);
                }
            }
            finally
            {
                _inLayout = false;
            }

            FinishUpdate();
        }

        private void OnItemRangeMoved(int fromPosition, int toPosition)
        {
            if (!CanUpdateRows())
            {
                RequestRowsLayout();
                return;
            }

            var moved = FindViewHolderForAdapterPosition(fromPosition);
            if (moved == null)
            {
                RequestRowsLayout();
                return;
            }

            foreach (var holder in _holders)
            {
                if (holder == moved)
                    continue;
                var position = holder.PositionInternal;
                if (fromPosition < toPosition && position > fromPosition && position <= toPosition)
                    holder.PositionInternal--;
                else if (fromPosition > toPosition && position >= toPosition && position < fromPosition)
                    holder.PositionInternal++;
            }

            moved.PositionInternal = toPosition;
            _holders.Remove(moved);
            _holders.Insert(toPosition, moved);
            RemoveView(moved.ItemView);
            AddView(moved.ItemView, toPosition);
            FinishUpdate();
        }

        private bool CanUpdateRows() =>
            !_inLayout && IsAttachedToWindow && _adapter != null && _layoutManager != null && _holders.Count > 0;

        private void FinishUpdate()
        {
            // As Android's layout pass, a row whose view type no longer matches its position (the adapter changed
            // more than it told, e.g. a footer that now follows the inserted rows) is laid out again.
            if (_layoutRequested || _holders.Count != (_adapter?.ItemCount ?? 0)
                || _holders.Any(h => h.PositionInternal >= 0 && h.PositionInternal < _adapter.ItemCount
                                     && h.ItemViewType != _adapter.GetItemViewType(h.PositionInternal)))
            {
                _layoutRequested = false;
                RequestRowsLayout();
            }
        }

        internal void DispatchOnScrolled(int dx, int dy)
        {
            foreach (var listener in _scrollListeners.ToList())
                listener.OnScrolled(this, dx, dy);
        }

        private sealed class AdapterObserver : AdapterDataObserver
        {
            private readonly RecyclerView _owner;

            public AdapterObserver(RecyclerView owner) => _owner = owner;

            public override void OnChanged() => _owner.RequestRowsLayout();

            public override void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) =>
                _owner.OnItemRangeChanged(positionStart, itemCount, payload);

            public override void OnItemRangeInserted(int positionStart, int itemCount) => _owner.OnItemRangeInserted(positionStart, itemCount);

            public override void OnItemRangeRemoved(int positionStart, int itemCount) => _owner.OnItemRangeRemoved(positionStart, itemCount);

            /// <summary>
            /// The library rejects a move of more than one item with an IllegalArgumentException,
            /// while this stub rebuilds all rows instead.
            /// </summary>
            public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
            {
                if (itemCount != 1)
                    _owner.RequestRowsLayout();
                else
                    _owner.OnItemRangeMoved(fromPosition, toPosition);
            }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            protected OnScrollListener()
            {
            }

            protected OnScrollListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }

            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration()
            {
            }

            protected ItemDecoration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void OnDraw(Android.Graphics.Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void OnDrawOver(Android.Graphics.Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void GetItemOffsets(Android.Graphics.Rect outRect, View view, RecyclerView parent, State state)
            {
            }
        }

        public abstract class ItemAnimator : Java.Lang.Object
        {
            protected ItemAnimator()
            {
            }

            protected ItemAnimator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public long AddDuration { get; set; } = 120;

            public long RemoveDuration { get; set; } = 120;

            public long MoveDuration { get; set; } = 250;

            public long ChangeDuration { get; set; } = 250;

            public virtual bool IsRunning => false;

            public virtual void EndAnimations()
            {
            }
        }

        /// <summary>The state of one layout pass.</summary>
        public class State : Java.Lang.Object
        {
            internal State(int itemCount) => ItemCount = itemCount;

            public int ItemCount { get; }

            /// <summary>
            /// These are fixed values: no pre-layout or predictive pass ever runs in this stub, and
            /// every pass counts as a structure change, whereas the library sets them for each
            /// pass.
            /// </summary>
            public bool IsPreLayout => false;

            public bool WillRunPredictiveAnimations() => false;

            public bool DidStructureChange() => true;
        }
    }
}
