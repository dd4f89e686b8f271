/*
 * Shows the standard color palette for an owner, with an optional default color.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard
{
    public interface IStandardColorSelectionService
    {
        void ShowColorPalette(IColorOwner colorHolder, Color? defaultColor);
    }
}
