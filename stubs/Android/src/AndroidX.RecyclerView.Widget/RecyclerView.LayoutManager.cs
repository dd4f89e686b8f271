/*
 * Forwards child, size and adapter queries to the owning RecyclerView; while it has no owner,
 * counts and sizes read zero.
 */
using Android.Runtime;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        /// <summary>Places the rows of a layout pass into its RecyclerView.</summary>
        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager()
            {
            }

            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            internal RecyclerView Owner { get; private set; }

            internal int PendingScrollPosition { get; set; } = NoPosition;

            public int ChildCount => Owner?.ChildCount ?? 0;

            public int ItemCount => Owner?.GetAdapter()?.ItemCount ?? 0;

            public int Width => Owner?.Width ?? 0;

            public int Height => Owner?.Height ?? 0;

            public bool IsAttachedToWindow => Owner?.IsAttachedToWindow ?? false;

            /// <summary>
            /// Defaults to true here, while the library's base LayoutManager reports false unless a
            /// subclass turns it on.
            /// </summary>
            public virtual bool AutoMeasureEnabled { get; set; } = true;

            internal void SetRecyclerView(RecyclerView recyclerView) => Owner = recyclerView;

            public virtual void OnLayoutChildren(Recycler recycler, State state)
            {
            }

            public virtual bool CanScrollHorizontally() => false;

            public virtual bool CanScrollVertically() => false;

            public virtual void ScrollToPosition(int position) => PendingScrollPosition = position;

            public virtual bool SupportsPredictiveItemAnimations() => false;

            public View GetChildAt(int index) => Owner?.GetChildAt(index);

            public void AddView(View child) => AddView(child, -1);

            public void AddView(View child, int index) => Owner?.AddRow(child, index);

            public void RemoveAllViews() => Owner?.RemoveAllRows();

            public void RequestLayout() => Owner?.RequestRowsLayout();

            public View FindViewByPosition(int position) => Owner?.FindViewHolderForAdapterPosition(position)?.ItemView;

            public int GetPosition(View view) => Owner?.GetChildViewHolder(view)?.LayoutPosition ?? NoPosition;

            internal int FirstPosition => ItemCount > 0 ? 0 : NoPosition;

            internal int LastPosition => ItemCount - 1;

            internal void FillAll(Recycler recycler, State state)
            {
                for (var position = 0; position < state.ItemCount; position++)
                    AddView(recycler.GetViewForPosition(position));
            }
        }
    }
}
