/*
 * Creates viewport controllers. Each one gets the chart context, viewport and panel from one call,
 * plus the start-coordinate coerce service this factory receives once per lifetime scope.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    [Export(InstanceKind.PerLifetimeScope, "Chart", typeof(global::Mobile.ViewModels.Chart.IViewPortControllerFactory))]
    public class ViewPortControllerFactory : IViewPortControllerFactory
    {
        private readonly IStartCoordinateCoerceService _startCoordinateCoerceService;

        public ViewPortControllerFactory(IStartCoordinateCoerceService startCoordinateCoerceService)
        {
            _startCoordinateCoerceService = startCoordinateCoerceService;
        }

        /// <summary>
        /// Each call returns a new controller, and all controllers from this factory share the same
        /// coerce service instance.
        /// </summary>
        public IViewPortController Create(IChartContext chartContext, ViewPort viewPort, IPanelViewModel panelViewModel)
        {
            return new ViewPortController(chartContext, viewPort, panelViewModel, _startCoordinateCoerceService);
        }
    }
}
