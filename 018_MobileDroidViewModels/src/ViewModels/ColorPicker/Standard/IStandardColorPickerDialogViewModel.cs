/*
 * Combines the buttons-dialog contract, typed to ColorPickerDialogResult, with the palette picker
 * view model that the dialog shows.
 */
using JetBrains.Annotations;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
using Mobile.ViewModels.Controls.ColorPicker.Standard;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard
{
    /// <summary>
    /// Palette colour dialog that returns a ColorPickerDialogResult.
    /// </summary>
    public interface IStandardColorPickerDialogViewModel : IDialogWithButtonsViewModel<ColorPickerDialogResult>
    {
        /// <summary>
        /// NotNull: implementations must always return a picker.
        /// </summary>
        [NotNull]
        IStandardColorPickerViewModel ColorPickerViewModel { get; }
    }
}
