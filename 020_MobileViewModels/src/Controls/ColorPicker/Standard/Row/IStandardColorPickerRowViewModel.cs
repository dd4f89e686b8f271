/*
 * One row of five swatches in the standard picker, with try-style selection lookups, a row-level
 * WasSelected event and DeselectAll to clear the row.
 */
using System;
using System.ComponentModel;

using Core.Framework.Extension.System;

using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard.Row
{
    public interface IStandardColorPickerRowViewModel : INotifyPropertyChanged, IDisposable
    {
        IColorViewModel ColorViewModel1 { get; }

        IColorViewModel ColorViewModel2 { get; }

        IColorViewModel ColorViewModel3 { get; }

        IColorViewModel ColorViewModel4 { get; }

        IColorViewModel ColorViewModel5 { get; }
        
        /// <summary>
        /// Returns both a bool and a nullable Color, so callers check the bool before using the out
        /// value.
        /// </summary>
        bool TryGetSelectedColor(out Color? color);

        bool TrySelectColor(Color color);

        event Action<IStandardColorPickerRowViewModel> WasSelected;

        void DeselectAll();
    }
}
