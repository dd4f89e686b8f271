using Android.Graphics;

namespace Android.Text.Style
{
    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color) => ForegroundColor = color.ToArgb();

        public ForegroundColorSpan(int color) => ForegroundColor = color;

        public int ForegroundColor { get; }
    }
}
