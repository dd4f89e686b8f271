/*
 * A single selectable color swatch with a color, a select command and a selected flag. WasSelected
 * passes the swatch itself to its handlers.
 */
using System;
using System.ComponentModel;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public interface IColorViewModel : INotifyPropertyChanged, IDisposable
    {
        Color Color { get; set; }

        IMobileCommand SelectCommand { get; }

        bool IsSelected { get; set; }

        event System.Action<IColorViewModel> WasSelected;
    }
}
