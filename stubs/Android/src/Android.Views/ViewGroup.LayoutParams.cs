/*
 * Sizes and margins are read from layout attributes as plain strings, so only match_parent,
 * fill_parent, wrap_content or a leading number are understood.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public abstract partial class ViewGroup
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }

            public LayoutParams(Context c, IAttributeSet attrs) : this(ReadSize(attrs, "layout_width"), ReadSize(attrs, "layout_height")) { }

            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public int Width { get; set; }

            public int Height { get; set; }

            internal static LayoutParams FromAttributes(IAttributeSet attrs) => new LayoutParams(ReadSize(attrs, "layout_width"), ReadSize(attrs, "layout_height"));

            /// <summary>match_parent, wrap_content or a plain number of pixels/dp (units taken as pixels).</summary>
            internal static int ReadSize(IAttributeSet attrs, string name)
            {
                // A missing layout_width or layout_height becomes WrapContent here, where Android
                // throws.
                var value = attrs?.GetAttributeValue(AttributeNames.Android, name);
                return ParseSize(value, WrapContent);
            }

            internal static int ParseSize(string value, int fallback)
            {
                switch (value)
                {
                    case null: return fallback;
                    case "match_parent":
                    case "fill_parent": return MatchParent;
                    case "wrap_content": return WrapContent;
                }
                var digits = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
                return float.TryParse(digits, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var number)
                    ? (int)number
                    : fallback;
            }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams margins)
                    SetMargins(margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
            }

            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                // Individual margins win over layout_margin here; in Android, layout_margin
                // replaces them all when it is set.
                var all = ParseSize(attrs?.GetAttributeValue(AttributeNames.Android, "layout_margin"), 0);
                LeftMargin = ParseSize(attrs?.GetAttributeValue(AttributeNames.Android, "layout_marginStart") ?? attrs?.GetAttributeValue(AttributeNames.Android, "layout_marginLeft"), all);
                RightMargin = ParseSize(attrs?.GetAttributeValue(AttributeNames.Android, "layout_marginEnd") ?? attrs?.GetAttributeValue(AttributeNames.Android, "layout_marginRight"), all);
                TopMargin = ParseSize(attrs?.GetAttributeValue(AttributeNames.Android, "layout_marginTop"), all);
                BottomMargin = ParseSize(attrs?.GetAttributeValue(AttributeNames.Android, "layout_marginBottom"), all);
            }

            protected MarginLayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            /// <summary>
            /// Start and end are plain aliases of left and right here, with none of Android's
            /// layout-direction resolution.
            /// </summary>
            public int MarginStart
            {
                get => LeftMargin;
                set => LeftMargin = value;
            }

            public int MarginEnd
            {
                get => RightMargin;
                set => RightMargin = value;
            }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }
}
