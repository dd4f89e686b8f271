/*
 * Makes the UI-thread market snapshot value a disposable panel value view model.
 */
using System;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
    public interface IMarketSnapshotValueUIThreadViewModel : IPanelValueViewModel, IDisposable
    {
    }
}
