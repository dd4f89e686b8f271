/*
 * Draws nothing and ignores the resources, so the bitmap's size is not scaled for density.
 */
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
            : this(null, bitmap)
        {
        }

        public BitmapDrawable(Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public Paint Paint { get; } = new Paint();

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;

        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }
}
