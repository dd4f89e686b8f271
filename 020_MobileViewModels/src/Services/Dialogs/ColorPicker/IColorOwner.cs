/*
 * Receives the color picked in a palette dialog through a single setter.
 */
using Core.Framework.Extension.System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker
{
    public interface IColorOwner
    {
        [UsedImplicitly]
        void SetColorThreadSafe(Color color);
    }
}
