/*
 * Creates a rendering model repository over a UI-thread drawing repository, paired with the given
 * rendering model service.
 */
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IUIThreadRenderingModelRepositoryFactory
    {
        IUIThreadRenderingModelRepository Create(IUIThreadDrawingRepository drawingRepository,
                                                 IRenderingModelService renderingModelService);
    }
}
