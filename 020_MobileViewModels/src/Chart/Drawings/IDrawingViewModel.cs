/*
 * An expandable group of parameter view models for one drawing, with a title, a remove command and
 * a command that toggles expansion.
 */
using Common.ViewModels.Collections;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Chart.Drawings
{
    public interface IDrawingViewModel : IExpandableGroup<IParameterViewModel>, IDisposable
    {
        String Title { get; }
        IMobileCommand RemoveCommand { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
