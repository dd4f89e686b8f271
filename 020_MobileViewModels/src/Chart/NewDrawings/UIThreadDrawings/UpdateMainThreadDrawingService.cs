/*
 * Applies point changes coming from the UI thread to the matching main-thread drawing. It searches
 * the main repository for the drawing whose InstanceId equals the message's DrawingId, then lets
 * the strategy for the message's drawing type copy the points into it.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    [Export(InstanceKind.Single, typeof(IUpdateMainThreadDrawingService))]
    public class UpdateMainThreadDrawingService : IUpdateMainThreadDrawingService
    {
        private readonly IMainThreadDrawingRepository _drawingRepository;
        private readonly IMessageHandlerProvider _handlerProvider;

        public UpdateMainThreadDrawingService(
            IMainThreadDrawingRepository drawingRepository,
            IMessageHandlerProvider handlerProvider)
        {
            _drawingRepository = drawingRepository;
            _handlerProvider = handlerProvider;
        }

        public void Update(IUpdateMainThreadDrawingMessage message)
        {
            // A linear search over all items; a message whose drawing is no longer in the
            // repository finds nothing and is dropped without error.
            var drawing = _drawingRepository.Items.FirstOrDefault(d => message.DrawingId == d.InstanceId);
            if (drawing == null)
            {
                return;
            }
            _handlerProvider.GetHandler(message.DrawingType).UpdateDrawing(drawing, message);
        }
    }
}
