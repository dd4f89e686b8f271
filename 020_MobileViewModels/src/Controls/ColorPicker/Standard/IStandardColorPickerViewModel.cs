/*
 * Standard color picker made of five fixed row view models, each holding a row of swatches.
 * GetSelectedColor returns a nullable Color, so callers must handle the case where no color is
 * returned.
 */
using System;
using System.ComponentModel;

using Core.Framework.Extension.System;

using Mobile.ViewModels.Controls.ColorPicker.Standard.Row;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard
{
    public interface IStandardColorPickerViewModel : INotifyPropertyChanged, IDisposable
    {
        IStandardColorPickerRowViewModel RowViewModel1 { get; }

        IStandardColorPickerRowViewModel RowViewModel2 { get; }

        IStandardColorPickerRowViewModel RowViewModel3 { get; }

        IStandardColorPickerRowViewModel RowViewModel4 { get; }

        IStandardColorPickerRowViewModel RowViewModel5 { get; }

        Color? GetSelectedColor();
    }
}
