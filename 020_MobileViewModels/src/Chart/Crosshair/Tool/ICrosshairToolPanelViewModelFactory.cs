/*
 * Builds a crosshair tool panel from a panel context, the factory for its crosshair panels and a
 * price distance formatter.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public interface ICrosshairToolPanelViewModelFactory
    {
        ICrosshairToolPanelViewModel Create(
            IPanelContext panelContext,
            ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
            IPriceDistanceFormatter priceDistanceFormatter);
    }
}
