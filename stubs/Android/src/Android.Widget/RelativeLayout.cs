using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;

        public new class LayoutParams : MarginLayoutParams
        {
            private readonly Dictionary<LayoutRules, int> _rules = new Dictionary<LayoutRules, int>();

            public LayoutParams(int width, int height) : base(width, height) { }

            /// <summary>
            /// Rules are not copied even when the source is a RelativeLayout.LayoutParams, unlike
            /// Android's constructor for that type, which copies them.
            /// </summary>
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }

            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public void AddRule(LayoutRules verb) => _rules[verb] = -1;

            public void AddRule(LayoutRules verb, int subject) => _rules[verb] = subject;

            public void RemoveRule(LayoutRules verb) => _rules.Remove(verb);

            public int[] GetRules() => Enum.GetValues<LayoutRules>().Select(r => _rules.TryGetValue(r, out var v) ? v : 0).ToArray();
        }
    }
}
