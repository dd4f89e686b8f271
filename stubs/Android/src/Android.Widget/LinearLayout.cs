using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void OnApplyAttributes(IAttributeSet attrs)
        {
            base.OnApplyAttributes(attrs);
            if (attrs.GetAttributeValue(AttributeNames.Android, "orientation") == "vertical")
                Orientation = Orientation.Vertical;
            Gravity = GravityParser.Parse(attrs.GetAttributeValue(AttributeNames.Android, "gravity"), Gravity);
        }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        public GravityFlags Gravity { get; set; } = GravityFlags.Start | GravityFlags.Top;

        /// <summary>
        /// This stub stores the value as given, while Android adds Start when no horizontal gravity
        /// is given and Top when no vertical one is.
        /// </summary>
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public float WeightSum { get; set; } = -1;

        public ShowDividers ShowDividers { get; set; }

        public Drawable DividerDrawable { get; private set; }

        public void SetDividerDrawable(Drawable divider) => DividerDrawable = divider;

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Horizontal
                ? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
                : new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public LayoutParams(int width, int height, float weight) : base(width, height) => Weight = weight;

            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                Weight = attrs?.GetAttributeFloatValue(AttributeNames.Android, "layout_weight", 0f) ?? 0f;
                Gravity = GravityParser.Parse(attrs?.GetAttributeValue(AttributeNames.Android, "layout_gravity"), Gravity);
            }

            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public float Weight { get; set; }

            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }
}
