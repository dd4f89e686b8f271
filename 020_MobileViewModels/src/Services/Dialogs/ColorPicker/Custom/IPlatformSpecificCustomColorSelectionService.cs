/*
 * Platform-level entry point that shows the custom color palette; the owner must not be null, but
 * the default color may be.
 */
using Core.Framework.Extension.System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom
{
    public interface IPlatformSpecificCustomColorSelectionService
    {
        void ShowColorPalette([NotNull] IColorOwner colorHolder, Color? defaultColor);
    }
}
