/*
 * Maps a position between two colors to a color, and maps a byte between two bytes to a position.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range
{
    public interface IColorRangeCalculator
    {
        Color CalculateColor(in Color fromColor, in Color toColor, double position);

        double CalculateRangePosition(byte startValue, byte endValue, byte targetValue);
    }
}
