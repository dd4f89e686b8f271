using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>A frame whose content scrolls sideways; ScrollTo keeps the position and tells the tree's scroll listeners.</summary>
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }

        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool FillViewport { get; set; }

        public bool SmoothScrollingEnabled { get; set; } = true;

        public override void ScrollTo(int x, int y)
        {
            if (x == ScrollX && y == ScrollY)
                return;
            base.ScrollTo(x, y);
            ViewTreeObserver.DispatchOnScrollChanged();
        }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        public bool FullScroll(FocusSearchDirection direction)
        {
            // Android scrolls X here, to the child's left edge for Left or its right edge for
            // Right, while this stub keeps X and sets Y.
            ScrollTo(ScrollX, direction == FocusSearchDirection.Up ? 0 : System.Math.Max(0, (GetChildAt(0)?.Height ?? 0) - Height));
            return true;
        }
    }
}
