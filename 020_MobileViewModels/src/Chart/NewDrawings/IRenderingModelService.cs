/*
 * Creates a rendering model for a UI-thread drawing as a cancellable task, and updates an existing
 * model from its drawing synchronously.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IRenderingModelService
    {
        Task<IRenderingModel> CreateRenderingModelAsync(IUIThreadDrawing drawing,
                                                        IPublicCancellationToken cancellationToken);

        void UpdateRenderingModel(IRenderingModel renderingModel, IUIThreadDrawing drawing);
    }
}
