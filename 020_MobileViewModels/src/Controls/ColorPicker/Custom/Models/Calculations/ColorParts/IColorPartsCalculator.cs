/*
 * Reads one red, green or blue byte from a color, and returns a color's parts as SortedColorParts.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts
{
    public interface IColorPartsCalculator
    {
        SortedColorParts SortColorParts(Color color);

        byte GetColorPart(in Color color, in ColorPart part);
    }
}
