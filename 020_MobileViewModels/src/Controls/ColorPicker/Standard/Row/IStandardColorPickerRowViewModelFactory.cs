/*
 * Builds a picker row view model from one row of the color palette.
 */
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard.Row
{
    public interface IStandardColorPickerRowViewModelFactory
    {
        IStandardColorPickerRowViewModel Create(IColorPaletteRow colorPaletteRow);
    }
}
