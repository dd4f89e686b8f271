/*
 * Creates a crosshair panel controller for one panel context, tool panel view model and grid area,
 * with a flag for centering on activation.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Controllers
{
    public interface ICrosshairPanelControllerFactory
    {
        ICrosshairPanelController Create(bool centerOnActivated, IPanelContext panelContext, ICrosshairToolPanelViewModel toolPanelViewModel, IViewWithSize gridArea);
    }
}
