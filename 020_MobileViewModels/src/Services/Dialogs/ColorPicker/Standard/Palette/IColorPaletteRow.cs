using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette
{
    /// <summary>
    /// All our rows contain five items
    /// </summary>
    public interface IColorPaletteRow
    {
        /// <summary>
        /// Colours in the row are listed in display order.
        /// </summary>
        Color Color1 { get; }
        
        Color Color2 { get; }
        
        Color Color3 { get; }
        
        Color Color4 { get; }
        
        Color Color5 { get; }
    }
}
