/*
 * Maps a scale position to a main color and finds the starting range for sorted color parts. It
 * also turns a position inside a range into an absolute scale position.
 */
using Core.Framework.Extension.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    public interface IColorScaleCalculator
    {
        Color CalculateMainColor(double colorScalePosition);

        PositionColorRange GetStartingScalePositionFor(in SortedColorParts sortedColorParts);

        double CalculateAbsoluteScalePosition(double rangeStartPosition, double relativePositionWithingRange);
    }
}
