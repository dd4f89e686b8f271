/*
 * An expandable group of indicator items in the add-indicator list, with a name and a command that
 * toggles expansion; it raises property changes.
 */
using Common.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IAddIndicatorGroupViewModel : IExpandableGroup<IIndicatorItemViewModelBase>, IDisposable, INotifyPropertyChanged
    {
        String Name { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
