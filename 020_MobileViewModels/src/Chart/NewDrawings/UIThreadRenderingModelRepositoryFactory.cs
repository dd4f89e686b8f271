/*
 * Creates a new UIThreadRenderingModelRepository on each call from the given drawing repository
 * and rendering model service; the factory holds no state.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    [Export(InstanceKind.Single, typeof(IUIThreadRenderingModelRepositoryFactory))]
    public class UIThreadRenderingModelRepositoryFactory : IUIThreadRenderingModelRepositoryFactory
    {
        public IUIThreadRenderingModelRepository Create(UIThreadDrawings.IUIThreadDrawingRepository drawingRepository, IRenderingModelService renderingModelService) =>
            new UIThreadRenderingModelRepository(drawingRepository, renderingModelService);
    }
}
