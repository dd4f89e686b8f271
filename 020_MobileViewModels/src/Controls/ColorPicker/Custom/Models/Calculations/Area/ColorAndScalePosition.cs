/*
 * Immutable result of converting a color back to picker state. It holds the main color at the
 * computed scale position, that position, and the area point, whose X comes from the Minor part
 * and Y from the Major part.
 */
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    public class ColorAndScalePosition
    {
        public Color MainColor { get; }
        public double ColorScalePosition { get; }
        public Point ColorAreaPosition { get; }

        public ColorAndScalePosition(
            Color mainColor, 
            double colorScalePosition, 
            Point colorAreaPosition)
        {
            MainColor = mainColor;
            ColorScalePosition = colorScalePosition;
            ColorAreaPosition = colorAreaPosition;
        }
    }
}
