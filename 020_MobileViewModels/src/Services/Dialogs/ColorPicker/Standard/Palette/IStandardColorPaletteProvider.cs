/*
 * Returns the standard color palette; the result is annotated as never null.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette
{
    public interface IStandardColorPaletteProvider
    {
        [NotNull]
        IColorPalette GetColorPalette();
    }
}
