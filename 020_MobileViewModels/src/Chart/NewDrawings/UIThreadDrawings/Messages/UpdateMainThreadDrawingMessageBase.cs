/*
 * Base for UI-to-main point messages; it keeps both the id, used to find the main-thread drawing,
 * and the type, used to choose the strategy that applies the points.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    public abstract class UpdateMainThreadDrawingMessageBase : IUpdateMainThreadDrawingMessage
    {
        protected UpdateMainThreadDrawingMessageBase(string drawingId, UIThreadDrawingType drawingType)
        {
            DrawingId = drawingId;
            DrawingType = drawingType;
        }

        public string DrawingId { get; }

        public UIThreadDrawingType DrawingType { get; }
    }
}
