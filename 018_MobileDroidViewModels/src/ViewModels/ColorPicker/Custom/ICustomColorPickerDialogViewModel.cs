/*
 * Dialog with buttons that yields a color picker dialog result and exposes the non-null custom
 * color picker view model it hosts.
 */
using JetBrains.Annotations;
using Mobile.ViewModels;
using Mobile.ViewModels.Controls.ColorPicker.Custom;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom
{
    public interface ICustomColorPickerDialogViewModel : IDialogWithButtonsViewModel<ColorPickerDialogResult>
    {
        [NotNull]
        ICustomColorPickerViewModel ColorPickerViewModel { get; }
    }
}
