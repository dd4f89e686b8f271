/*
 * Makes the UI-thread spot price value a disposable panel value view model.
 */
using System;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Panels.Title.Spot
{
    public interface ISpotPriceValueUIThreadViewModel : IPanelValueViewModel, IDisposable
    {
    }
}
