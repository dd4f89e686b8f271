/*
 * Loads and saves the custom color palette. Restoring takes an optional current color and returns
 * the palette through an out parameter.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Palette
{
    public interface ICustomColorsPaletteService
    {
        void RestorePalette(in Color? currentColor, out ColorPalette palette);

        void PersistPalette(in ColorPalette palette);
    }
}
