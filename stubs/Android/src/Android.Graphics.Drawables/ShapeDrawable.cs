/*
 * The intrinsic size comes from the shape's size, while Android uses a separately set intrinsic
 * size.
 */
using Android.Graphics.Drawables.Shapes;

namespace Android.Graphics.Drawables
{
    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable()
        {
        }

        public ShapeDrawable(Shape s)
        {
            Shape = s;
        }

        public Shape Shape { get; set; }

        public Paint Paint { get; } = new Paint();

        public override int Alpha
        {
            get => Paint.Alpha;
            set => Paint.Alpha = value;
        }

        public override int IntrinsicWidth => Shape == null ? -1 : (int)Shape.Width;

        public override int IntrinsicHeight => Shape == null ? -1 : (int)Shape.Height;
    }
}
