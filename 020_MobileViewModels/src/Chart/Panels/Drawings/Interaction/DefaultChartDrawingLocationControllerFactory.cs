/*
 * Container-exported factory that builds a DefaultChartDrawingLocationController for a given
 * drawing collection and strategy, so callers receive it through the interface.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    [Export(InstanceKind.Single, "Chart", typeof(IDefaultChartDrawingLocationControllerFactory))]

    public class DefaultChartDrawingLocationControllerFactory : IDefaultChartDrawingLocationControllerFactory
    {
        /// <summary>
        /// Each call returns a new controller, which the caller should dispose to detach its
        /// handlers.
        /// </summary>
        public IDefaultChartDrawingLocationController Create(UIThreadCollection<IChartDrawingViewModel> chartDrawings,
            IUniversalDrawingInteractionStrategy universalDrawingInteractionStrategy)
        {
            return new DefaultChartDrawingLocationController(chartDrawings, universalDrawingInteractionStrategy);
        }
    }
}
