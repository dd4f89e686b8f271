/*
 * Imitates StaggeredGridLayoutManager by laying out every item and working out visible positions
 * arithmetically, as if every item were on screen and item i sat in lane i modulo SpanCount.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>Lays the rows out in SpanCount lanes, one after another; all rows count as visible.</summary>
    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
        public const int GapHandlingNone = 0;
        public const int GapHandlingMoveItemsBetweenSpans = 2;

        public StaggeredGridLayoutManager(int spanCount, int orientation)
        {
            SpanCount = spanCount;
            Orientation = orientation;
        }

        public StaggeredGridLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(1, Vertical)
        {
        }

        protected StaggeredGridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            SpanCount = 1;
            Orientation = Vertical;
        }

        public virtual int SpanCount { get; set; }

        public virtual int Orientation { get; set; }

        public virtual bool ReverseLayout { get; set; }

        public virtual int GapStrategy { get; set; } = GapHandlingMoveItemsBetweenSpans;

        public override bool CanScrollHorizontally() => Orientation == Horizontal;

        public override bool CanScrollVertically() => Orientation == Vertical;

        public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state) => FillAll(recycler, state);

        public virtual int[] FindFirstVisibleItemPositions(int[] into) => Fill(into, first: true);

        public virtual int[] FindFirstCompletelyVisibleItemPositions(int[] into) => Fill(into, first: true);

        public virtual int[] FindLastVisibleItemPositions(int[] into) => Fill(into, first: false);

        public virtual int[] FindLastCompletelyVisibleItemPositions(int[] into) => Fill(into, first: false);

        public virtual void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);

        private int[] Fill(int[] into, bool first)
        {
            if (into != null && into.Length < SpanCount)
                throw new Java.Lang.IllegalArgumentException($"Provided int[]'s size must be more than or equal to span count. Expected:{SpanCount}, array size:{into.Length}");
            var result = into ?? new int[SpanCount];
            var count = ItemCount;
            for (var span = 0; span < SpanCount; span++)
            {
                if (span >= count)
                {
                    result[span] = RecyclerView.NoPosition;
                    continue;
                }

                // Example: with 7 items in 3 lanes, the last positions are 6, 4 and 5.
                result[span] = first ? span : span + (count - 1 - span) / SpanCount * SpanCount;
            }

            return result;
        }
    }
}
