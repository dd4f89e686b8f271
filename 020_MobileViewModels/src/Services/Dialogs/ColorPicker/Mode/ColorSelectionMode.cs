/*
 * Distinguishes the standard palette from the custom color picker.
 */
namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode
{
    public enum ColorSelectionMode
    {
        Standard,
        Custom
    }
}
