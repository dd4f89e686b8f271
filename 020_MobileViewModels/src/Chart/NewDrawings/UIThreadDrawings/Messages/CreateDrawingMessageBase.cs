/*
 * Common id and type for create messages; DrawingMessageHandler uses the type to choose the
 * strategy that builds the UI drawing.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    public abstract class CreateDrawingMessageBase : ICreateDrawingMessage
    {
        protected CreateDrawingMessageBase(string drawingId, UIThreadDrawingType drawingType)
        {
            DrawingId = drawingId;
            DrawingType = drawingType;
        }

        public string DrawingId { get; }

        public UIThreadDrawingType DrawingType { get; }
    }
}
