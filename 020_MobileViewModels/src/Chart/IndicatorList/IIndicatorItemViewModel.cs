/*
 * An expandable group of named parameters for one indicator, with its name, a parameters string, a
 * remove command and an expansion toggle.
 */
using Common.ViewModels.Collections;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorItemViewModel : IExpandableGroup<INamedParameterViewModel>, IDisposable
    {
        String Name { get; }
        String Parameters { get; }
        IMobileCommand RemoveCommand { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
