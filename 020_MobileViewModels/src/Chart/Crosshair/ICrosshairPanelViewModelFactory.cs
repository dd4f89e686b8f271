/*
 * Builds a crosshair panel view model from a crosshair model and the context of its panel.
 */
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair
{
    public interface ICrosshairPanelViewModelFactory
    {
        ICrosshairPanelViewModel Create(ICrosshairModel crosshairModel, IPanelContext panelContext);
    }
}
