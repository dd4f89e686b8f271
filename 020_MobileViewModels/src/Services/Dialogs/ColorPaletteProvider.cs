/*
 * Supplies a fixed standard colour palette: each call builds five new rows of five colours and
 * returns them wrapped in a ColorPalette. Nothing is cached or shared, so every caller receives
 * its own palette instance with identical contents.
 */
using Core.Framework.Extension.System;
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette;

namespace Mobile.ViewModels.Services.Dialogs
{
    public class ColorPaletteProvider : IStandardColorPaletteProvider
    {
        public IColorPalette GetColorPalette()
        {
            // Each row keeps its five colours in the order they are passed; the row names are used
            // as they stand, and the values are not derived from anything else in this file.
            var redColorRow = new ColorPaletteRow(
                Color.FromArgb(255, 255, 158, 128),
                Color.FromArgb(255, 255, 23, 68),
                Color.FromArgb(255, 0, 184, 212),
                Color.FromArgb(255, 255, 64, 129),
                Color.FromArgb(255, 197, 17, 98)
            );
            var orangeColorRow = new ColorPaletteRow(
                Color.FromArgb(255, 255, 171, 64),
                Color.FromArgb(255, 221, 44, 0),
                Color.FromArgb(255, 0, 191, 165),
                Color.FromArgb(255, 224, 64, 251),
                Color.FromArgb(255, 170, 0, 255)
            );
            var yellowColorRow = new ColorPaletteRow(
                Color.FromArgb(255, 255, 214, 0),
                Color.FromArgb(255, 255, 109, 0),
                Color.FromArgb(255, 29, 233, 182),
                Color.FromArgb(255, 140, 158, 255),
                Color.FromArgb(255, 98, 0, 234)
            );
            var brownColorRow = new ColorPaletteRow(
                Color.FromArgb(255, 161, 136, 127),
                Color.FromArgb(255, 109, 76, 65),
                Color.FromArgb(255, 0, 200, 83),
                Color.FromArgb(255, 0, 145, 234),
                Color.FromArgb(255, 48, 79, 254)
            );
            var blueColorRow = new ColorPaletteRow(
                Color.FromArgb(255, 144, 164, 174),
                Color.FromArgb(255, 84, 110, 122),
                Color.FromArgb(255, 174, 234, 0),
                Color.FromArgb(255, 128, 216, 255),
                Color.FromArgb(255, 44, 163, 234)
            );

            // Rows are passed in this order, so reordering the arguments changes the order in
            // which ColorPalette receives them.
            return new ColorPalette(redColorRow, orangeColorRow, yellowColorRow, brownColorRow, blueColorRow);
        }
    }
}
