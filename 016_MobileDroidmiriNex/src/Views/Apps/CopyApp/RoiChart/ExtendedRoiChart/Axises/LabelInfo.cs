/*
 * Immutable record of one axis label to draw: its text, its measured width in pixels, and the y
 * coordinate where it is drawn.
 */
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axises
{
    public class LabelInfo
    {
        public LabelInfo([NotNull] string text, int textWidth, float positionY)
        {
            Text = text;
            TextWidth = textWidth;
            PositionY = positionY;
        }

        [NotNull]
        public string Text { get; }
        
        public int TextWidth { get; }

        public float PositionY { get; }
    }
}
