/*
 * Displayed panel value with color, formatted text and visibility, raising property change
 * notifications.
 */
using System.ComponentModel;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IPanelValueViewModel : INotifyPropertyChanged
    {
        Color Color { get; }
        string DisplayValue { get; }
        bool IsVisible { get; }
    }
}
