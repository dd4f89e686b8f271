/*
 * Platform-level entry point that shows the standard color palette for an owner and can preselect
 * a default color.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard
{
    public interface IPlatformSpecificStandardColorSelectionService
    {
        void ShowColorPalette(IColorOwner colorHolder, Color? defaultColor);
    }
}
