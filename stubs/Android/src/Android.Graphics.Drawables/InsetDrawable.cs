/*
 * The child's padding is not added and the result is always true; Android sums both and returns
 * false when all are zero.
 */
namespace Android.Graphics.Drawables
{
    public class InsetDrawable : DrawableWrapper
    {
        public InsetDrawable(Drawable drawable, int inset)
            : this(drawable, inset, inset, inset, inset)
        {
        }

        public InsetDrawable(Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom)
            : base(drawable)
        {
            InsetLeft = insetLeft;
            InsetTop = insetTop;
            InsetRight = insetRight;
            InsetBottom = insetBottom;
        }

        public int InsetLeft { get; }

        public int InsetTop { get; }

        public int InsetRight { get; }

        public int InsetBottom { get; }

        public override int IntrinsicWidth => Drawable == null || Drawable.IntrinsicWidth < 0 ? -1 : Drawable.IntrinsicWidth + InsetLeft + InsetRight;

        public override int IntrinsicHeight => Drawable == null || Drawable.IntrinsicHeight < 0 ? -1 : Drawable.IntrinsicHeight + InsetTop + InsetBottom;

        public override bool GetPadding(Rect padding)
        {
            padding.Set(InsetLeft, InsetTop, InsetRight, InsetBottom);
            return true;
        }
    }
}
