/*
 * A vertical LinearLayout that only records IsExpanded: unlike Material, SetExpanded moves nothing
 * and ignores animate, and children's ScrollFlags are stored but never acted on.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.AppBar
{
    /// <summary>A vertical bar of its children (toolbar, tabs) that is expanded or collapsed.</summary>
    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
        }

        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
        }

        protected AppBarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool IsExpanded { get; private set; } = true;

        public void SetExpanded(bool expanded) => SetExpanded(expanded, true);

        public void SetExpanded(bool expanded, bool animate) => IsExpanded = expanded;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(base.GenerateLayoutParams(attrs));

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public const int ScrollFlagNoScroll = 0;
            public const int ScrollFlagScroll = 1;
            public const int ScrollFlagExitUntilCollapsed = 2;
            public const int ScrollFlagEnterAlways = 4;
            public const int ScrollFlagEnterAlwaysCollapsed = 8;
            public const int ScrollFlagSnap = 16;

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public int ScrollFlags { get; set; } = ScrollFlagScroll;
        }
    }
}
