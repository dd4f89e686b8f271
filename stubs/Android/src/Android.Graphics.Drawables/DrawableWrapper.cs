/*
 * Draws nothing, where Android draws the wrapped drawable into its bounds.
 */
namespace Android.Graphics.Drawables
{
    /// <summary>A drawable that shows another one (inset, scale).</summary>
    public class DrawableWrapper : Drawable
    {
        public DrawableWrapper(Drawable drawable)
        {
            Drawable = drawable;
        }

        public Drawable Drawable { get; set; }

        public override int IntrinsicWidth => Drawable?.IntrinsicWidth ?? -1;

        public override int IntrinsicHeight => Drawable?.IntrinsicHeight ?? -1;

        public override Drawable Mutate()
        {
            Drawable = Drawable?.Mutate();
            return this;
        }
    }
}
