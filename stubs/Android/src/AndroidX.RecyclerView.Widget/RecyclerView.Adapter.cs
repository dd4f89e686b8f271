/*
 * Notify* calls go to registered observers, last registered first. The Recycler serves each layout
 * pass from its scrap first, then a per-type pool, then the adapter.
 */
using Android.Runtime;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        /// <summary>Supplies the rows; its Notify* calls tell the lists it serves to ask again.</summary>
        public abstract class Adapter : Java.Lang.Object
        {
            private readonly List<AdapterDataObserver> _observers = new List<AdapterDataObserver>();
            private bool _hasStableIds;

            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }

            public bool HasStableIds
            {
                get => _hasStableIds;
                set
                {
                    if (HasObservers)
                        throw new Java.Lang.IllegalStateException("Cannot change whether this adapter has stable IDs while the adapter has registered observers.");
                    _hasStableIds = value;
                }
            }

            public bool HasObservers => _observers.Count > 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => NoId;

            public ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
            {
                var holder = OnCreateViewHolder(parent, viewType);
                if (holder.ItemView.Parent != null)
                    throw new Java.Lang.IllegalStateException("ViewHolder views must not be attached when created.");
                holder.ItemViewType = viewType;
                return holder;
            }

            public void BindViewHolder(ViewHolder holder, int position) => BindViewHolder(holder, position, null);

            internal void BindViewHolder(ViewHolder holder, int position, Java.Lang.Object payload)
            {
                holder.PositionInternal = position;
                if (_hasStableIds)
                    holder.ItemId = GetItemId(position);
                var payloads = payload == null ? new List<Java.Lang.Object>() : new List<Java.Lang.Object> { payload };
                OnBindViewHolder(holder, position, payloads);
            }

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewRecycled(Java.Lang.Object holder)
            {
            }

            public virtual bool OnFailedToRecycleView(Java.Lang.Object holder) => false;

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void RegisterAdapterDataObserver(AdapterDataObserver observer)
            {
                if (_observers.Contains(observer))
                    throw new Java.Lang.IllegalStateException($"Observer {observer} is already registered.");
                _observers.Add(observer);
            }

            public virtual void UnregisterAdapterDataObserver(AdapterDataObserver observer) => _observers.Remove(observer);

            public void NotifyDataSetChanged() => Each(o => o.OnChanged());

            public void NotifyItemChanged(int position) => Each(o => o.OnItemRangeChanged(position, 1, null));

            public void NotifyItemChanged(int position, Java.Lang.Object payload) => Each(o => o.OnItemRangeChanged(position, 1, payload));

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Each(o => o.OnItemRangeChanged(positionStart, itemCount, null));

            public void NotifyItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => Each(o => o.OnItemRangeChanged(positionStart, itemCount, payload));

            public void NotifyItemInserted(int position) => Each(o => o.OnItemRangeInserted(position, 1));

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Each(o => o.OnItemRangeInserted(positionStart, itemCount));

            public void NotifyItemRemoved(int position) => Each(o => o.OnItemRangeRemoved(position, 1));

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Each(o => o.OnItemRangeRemoved(positionStart, itemCount));

            public void NotifyItemMoved(int fromPosition, int toPosition) => Each(o => o.OnItemRangeMoved(fromPosition, toPosition, 1));

            private void Each(Action<AdapterDataObserver> action)
            {
                for (var i = _observers.Count - 1; i >= 0; i--)
                    action(_observers[i]);
            }
        }

        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            protected AdapterDataObserver()
            {
            }

            protected AdapterDataObserver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void OnChanged()
            {
            }

            public virtual void OnItemRangeChanged(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeChanged(int positionStart, int itemCount, Java.Lang.Object payload) => OnItemRangeChanged(positionStart, itemCount);

            public virtual void OnItemRangeInserted(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeRemoved(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
            {
            }
        }

        /// <summary>One row: its view and where it stands in the adapter.</summary>
        public abstract class ViewHolder : Java.Lang.Object
        {
            internal int PositionInternal = NoPosition;
            internal RecyclerView OwnerRecyclerView;
            private bool _recyclable = true;

            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null");
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public View ItemView { get; set; }

            /// <summary>
            /// Depends only on the holder having an owning list; AndroidX also gives NoPosition
            /// while adapter updates are pending, which this getter does not check.
            /// </summary>
            public int AdapterPosition => OwnerRecyclerView != null ? PositionInternal : NoPosition;

            /// <summary>
            /// Nested adapters are not tracked, so binding and absolute positions always equal the
            /// adapter position.
            /// </summary>
            public int BindingAdapterPosition => AdapterPosition;

            public int AbsoluteAdapterPosition => AdapterPosition;

            public int LayoutPosition => PositionInternal;

            public int Position => PositionInternal;

            /// <summary>
            /// Always NoPosition here, whereas AndroidX can report an earlier position during
            /// layout changes.
            /// </summary>
            public int OldPosition => NoPosition;

            public long ItemId { get; internal set; } = NoId;

            public int ItemViewType { get; internal set; } = InvalidType;

            public bool IsRecyclable => _recyclable;

            /// <summary>
            /// A plain flag: AndroidX counts the calls, so two SetIsRecyclable(false) need two
            /// SetIsRecyclable(true) before the row is recyclable again. Here the last call wins.
            /// </summary>
            public void SetIsRecyclable(bool recyclable) => _recyclable = recyclable;

            public override string ToString() => $"{GetType().Name}{{{GetHashCode():x} position={PositionInternal} type={ItemViewType}}}";
        }

        /// <summary>Hands out bound row views for a layout pass, reusing the holders of the pass before by view type.</summary>
        public sealed class Recycler : Java.Lang.Object
        {
            private readonly RecyclerView _owner;
            private readonly List<ViewHolder> _scrap = new List<ViewHolder>();
            /// <summary>
            /// The pool has no size limit here; AndroidX keeps at most five holders per view type
            /// by default.
            /// </summary>
            private readonly Dictionary<int, Stack<ViewHolder>> _pool = new Dictionary<int, Stack<ViewHolder>>();
            private readonly Dictionary<View, ViewHolder> _handedOut = new Dictionary<View, ViewHolder>();

            internal Recycler(RecyclerView owner) => _owner = owner;

            public View GetViewForPosition(int position)
            {
                var adapter = _owner.GetAdapter() ?? throw new Java.Lang.IllegalStateException("RecyclerView has no adapter");
                if (position < 0 || position >= adapter.ItemCount)
                    throw new Java.Lang.IndexOutOfBoundsException($"Invalid item position {position}({position}). Item count:{adapter.ItemCount}");
                var type = adapter.GetItemViewType(position);
                // Scrap is matched by view type and position only; stable ids are never consulted,
                // unlike AndroidX when the adapter has them.
                var holder = _scrap.FirstOrDefault(h => h.ItemViewType == type && h.PositionInternal == position)
                             ?? _scrap.FirstOrDefault(h => h.ItemViewType == type);
                if (holder != null)
                {
                    _scrap.Remove(holder);
                }
                else if (_pool.TryGetValue(type, out var pooled) && pooled.Count > 0)
                {
                    holder = pooled.Pop();
                }
                else
                {
                    holder = adapter.CreateViewHolder(_owner, type);
                }

                adapter.BindViewHolder(holder, position);
                _handedOut[holder.ItemView] = holder;
                return holder.ItemView;
            }

            internal ViewHolder TakeLaidOut(View view)
            {
                if (!_handedOut.TryGetValue(view, out var holder))
                    return null;
                _handedOut.Remove(view);
                return holder;
            }

            internal void Scrap(ViewHolder holder) => _scrap.Add(holder);

            internal void Recycle(ViewHolder holder)
            {
                holder.OwnerRecyclerView = null;
                if (!holder.IsRecyclable)
                    return;
                _owner.GetAdapter()?.OnViewRecycled(holder);
                if (!_pool.TryGetValue(holder.ItemViewType, out var stack))
                    _pool[holder.ItemViewType] = stack = new Stack<ViewHolder>();
                stack.Push(holder);
            }

            internal void RecycleScrap()
            {
                foreach (var holder in _scrap.ToList())
                {
                    holder.PositionInternal = NoPosition;
                    Recycle(holder);
                }

                _scrap.Clear();
                foreach (var holder in _handedOut.Values.ToList())
                    Recycle(holder);
                _handedOut.Clear();
            }

            internal void Clear()
            {
                _scrap.Clear();
                _pool.Clear();
                _handedOut.Clear();
            }

            public void RecycleView(View view)
            {
                var holder = _owner.GetChildViewHolder(view);
                if (holder != null)
                    Recycle(holder);
            }
        }
    }
}
