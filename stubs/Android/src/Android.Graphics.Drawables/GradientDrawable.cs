/*
 * Records the shape, colors, stroke and corners but draws nothing.
 */
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public class GradientDrawable : Drawable
    {
        private int _width = -1;
        private int _height = -1;

        public GradientDrawable()
        {
        }

        public GradientDrawable(Orientation orientation, int[] colors)
        {
            GradientOrientation = orientation;
            Colors = colors;
        }

        public enum Orientation
        {
            TopBottom,
            TrBl,
            RightLeft,
            BrTl,
            BottomTop,
            BlTr,
            LeftRight,
            TlBr,
        }

        public Orientation GradientOrientation { get; set; }

        public ShapeType Shape { get; private set; }

        public ColorStateList Color { get; private set; }

        public int[] Colors { get; private set; }

        public int StrokeWidth { get; private set; }

        public ColorStateList StrokeColor { get; private set; }

        public float CornerRadius { get; private set; }

        public float[] CornerRadii { get; private set; }

        public override int IntrinsicWidth => _width;

        public override int IntrinsicHeight => _height;

        public void SetShape(ShapeType shape) => Shape = shape;

        public void SetColor(int argb) => Color = ColorStateList.ValueOf(new Color(argb));

        public void SetColor(ColorStateList colorStateList) => Color = colorStateList;

        public void SetColors(int[] colors) => Colors = colors;

        public void SetStroke(int width, Color color) => SetStroke(width, ColorStateList.ValueOf(color));

        public void SetStroke(int width, ColorStateList colorStateList)
        {
            StrokeWidth = width;
            StrokeColor = colorStateList;
        }

        /// <summary>
        /// The dash width and gap are dropped, while Android keeps them and dashes the stroke.
        /// </summary>
        public void SetStroke(int width, Color color, float dashWidth, float dashGap) => SetStroke(width, color);

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public void SetCornerRadii(float[] radii) => CornerRadii = radii;

        public void SetSize(int width, int height)
        {
            // A size of zero or less becomes -1 here, while Android keeps the given value.
            _width = width > 0 ? width : -1;
            _height = height > 0 ? height : -1;
        }
    }
}
