/*
 * The scale factors and gravity are only stored, because no bounds or drawing use them.
 */
using Android.Views;

namespace Android.Graphics.Drawables
{
    public class ScaleDrawable : DrawableWrapper
    {
        public ScaleDrawable(Drawable drawable, GravityFlags gravity, float scaleWidth, float scaleHeight)
            : base(drawable)
        {
            Gravity = gravity;
            ScaleWidth = scaleWidth;
            ScaleHeight = scaleHeight;
        }

        public GravityFlags Gravity { get; }

        public float ScaleWidth { get; }

        public float ScaleHeight { get; }

        protected override bool OnLevelChange(int level)
        {
            Drawable?.SetLevel(level);
            return true;
        }
    }
}
