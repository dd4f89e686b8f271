using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker
{
    // Main service, which shows/hides either standard or custom color dialog depending on the settings

    public interface IColorSelectionService
    {
        /// <summary>
        /// Picks the standard or custom dialog according to the saved mode, then sets the chosen
        /// colour on colorHolder.
        /// </summary>
        void ShowColorPalette(IColorOwner colorHolder, Color? defaultColor);
    }
}
