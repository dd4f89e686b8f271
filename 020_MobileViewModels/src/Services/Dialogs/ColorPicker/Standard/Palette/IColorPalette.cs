/*
 * Describes a standard palette as exactly five rows, exposed as separate properties rather than as
 * a collection.
 */
namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette
{
    public interface IColorPalette
    {
        IColorPaletteRow Row1 { get; }

        IColorPaletteRow Row2 { get; }

        IColorPaletteRow Row3 { get; }

        IColorPaletteRow Row4 { get; }

        IColorPaletteRow Row5 { get; }
    }
}
