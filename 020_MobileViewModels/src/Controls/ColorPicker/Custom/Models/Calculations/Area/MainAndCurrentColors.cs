/*
 * Result of CalculateColorsFromPosition: the main color at the scale position and the current
 * color after mixing with white and black.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    public class MainAndCurrentColors
    {
        public Color MainColor { get; }
        public Color CurrentColor { get; }

        public MainAndCurrentColors(Color mainColor, Color currentColor)
        {
            MainColor = mainColor;
            CurrentColor = currentColor;
        }
    }
}
