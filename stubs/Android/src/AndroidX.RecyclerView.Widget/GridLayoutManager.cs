/*
 * Keeps SpanCount and a span-size lookup, while layout and visibility come from
 * LinearLayoutManager.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>Lays the rows out in SpanCount columns; all rows count as visible.</summary>
    public class GridLayoutManager : LinearLayoutManager
    {
        public const int DefaultSpanCount = -1;

        private SpanSizeLookup _spanSizeLookup = new DefaultSpanSizeLookup();

        public GridLayoutManager(Context context, int spanCount) : base(context)
        {
            SpanCount = spanCount;
        }

        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
        {
            SpanCount = spanCount;
        }

        public GridLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // AndroidX reads the span count from attrs; this stub ignores them and always starts
            // with one span.
            SpanCount = 1;
        }

        protected GridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual int SpanCount { get; set; }

        public virtual SpanSizeLookup GetSpanSizeLookup() => _spanSizeLookup;

        public virtual void SetSpanSizeLookup(SpanSizeLookup spanSizeLookup) => _spanSizeLookup = spanSizeLookup ?? new DefaultSpanSizeLookup();

        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            protected SpanSizeLookup()
            {
            }

            protected SpanSizeLookup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public abstract int GetSpanSize(int position);

            public virtual int GetSpanIndex(int position, int spanCount)
            {
                var index = 0;
                for (var i = 0; i < position; i++)
                {
                    var size = GetSpanSize(i);
                    index += size;
                    if (index == spanCount)
                        index = 0;
                    else if (index > spanCount)
                        index = size;
                }

                var own = GetSpanSize(position);
                return index + own <= spanCount ? index : 0;
            }
        }

        public sealed class DefaultSpanSizeLookup : SpanSizeLookup
        {
            public override int GetSpanSize(int position) => 1;
        }
    }
}
