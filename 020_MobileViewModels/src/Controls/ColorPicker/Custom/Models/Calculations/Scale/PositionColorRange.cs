/*
 * Pairs a colour range with the scale position where it begins, as returned by
 * ColorScaleCalculator.GetStartingScalePositionFor.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    public class PositionColorRange
    {
        public PositionColorRange(double position, ColorRange colorRange)
        {
            Position = position;
            ColorRange = colorRange;
        }

        public double Position { get; }
        
        public ColorRange ColorRange { get; }
    }
}
