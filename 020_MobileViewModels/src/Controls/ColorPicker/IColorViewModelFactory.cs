/*
 * Wraps a color, passed by in reference, in a swatch view model.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public interface IColorViewModelFactory
    {
        IColorViewModel Create(in Color color);
    }
}
