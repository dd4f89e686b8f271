/*
 * Custom color picker with five fixed color slot view models and one color area view model.
 * PersistPalette is the call that saves the palette.
 */
using System;

using Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom
{
    public interface ICustomColorPickerViewModel : IDisposable
    {
        IColorViewModel ColorViewModel1 { get; }

        IColorViewModel ColorViewModel2 { get; }

        IColorViewModel ColorViewModel3 { get; }

        IColorViewModel ColorViewModel4 { get; }

        IColorViewModel ColorViewModel5 { get; }

        IColorAreaViewModel ColorAreaViewModel { get; }

        void PersistPalette();
    }
}
