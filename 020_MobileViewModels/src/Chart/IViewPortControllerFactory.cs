/*
 * Builds a view port controller from a chart context, the concrete ViewPort and a panel view
 * model.
 */
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    public interface IViewPortControllerFactory
    {
        IViewPortController Create(IChartContext chartContext, ViewPort viewPort, IPanelViewModel panelViewModel);
    }
}
