/*
 * Carries five palette colours by value in slot order; the custom picker reads them into its five
 * slots and builds a palette from those slots again when saving.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Palette
{
    public readonly struct ColorPalette
    {
        public ColorPalette(Color color1, Color color2, Color color3, Color color4, Color color5)
        {
            Color1 = color1;
            Color2 = color2;
            Color3 = color3;
            Color4 = color4;
            Color5 = color5;
        }

        public Color Color1 { get; }
        
        public Color Color2 { get; }
        
        public Color Color3 { get; }
        
        public Color Color4 { get; }
        
        public Color Color5 { get; }
    }
}
