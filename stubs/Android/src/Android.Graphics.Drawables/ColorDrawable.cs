/*
 * Setting Alpha replaces the color's alpha, where Android scales the base alpha instead.
 */
namespace Android.Graphics.Drawables
{
    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public override int Alpha
        {
            get => Color.A;
            set => Color = new Color(Color.R, Color.G, Color.B, Math.Clamp(value, 0, 255));
        }

        public override string ToString() => $"ColorDrawable(#{Color.ToArgb():X8})";
    }
}
