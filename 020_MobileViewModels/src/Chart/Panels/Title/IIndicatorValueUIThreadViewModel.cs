/*
 * Makes the UI-thread indicator value a disposable panel value view model.
 */
using System;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IIndicatorValueUIThreadViewModel : IPanelValueViewModel, IDisposable
    {
    }
}
