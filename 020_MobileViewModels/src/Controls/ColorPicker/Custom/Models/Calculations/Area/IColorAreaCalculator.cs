/*
 * Converts a scale position and area point into main and current colors, and converts a color back
 * into a color and scale position.
 */
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    public interface IColorAreaCalculator
    {
        MainAndCurrentColors CalculateColorsFromPosition(double colorScalePosition, in Point colorAreaPosition);

        ColorAndScalePosition CalculatePositionFromColor(in Color color);
    }
}
