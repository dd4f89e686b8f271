/*
 * Shows the custom color palette for an owner, with an optional default color.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom
{
    public interface ICustomColorSelectionService
    {
        void ShowColorPalette(IColorOwner colorHolder, Color? defaultColor);
    }
}
