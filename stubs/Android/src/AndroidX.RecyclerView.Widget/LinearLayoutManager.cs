/*
 * Lays out every row through the stub base class. The attrs constructor ignores orientation,
 * reverse layout and stack-from-end, which AndroidX reads from attrs.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>Lays every row out in one line; all rows count as visible.</summary>
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
        public const int InvalidOffset = int.MinValue;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Orientation = Vertical;
        }

        public virtual int Orientation { get; set; }

        public virtual bool ReverseLayout { get; set; }

        public virtual bool StackFromEnd { get; set; }

        public virtual int InitialPrefetchItemCount { get; set; } = 2;

        public override bool CanScrollHorizontally() => Orientation == Horizontal;

        public override bool CanScrollVertically() => Orientation == Vertical;

        public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state) => FillAll(recycler, state);

        public virtual int FindFirstVisibleItemPosition() => FirstPosition;

        public virtual int FindFirstCompletelyVisibleItemPosition() => FirstPosition;

        public virtual int FindLastVisibleItemPosition() => LastPosition;

        public virtual int FindLastCompletelyVisibleItemPosition() => LastPosition;

        /// <summary>
        /// The offset is ignored.
        /// </summary>
        public virtual void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);
    }
}
