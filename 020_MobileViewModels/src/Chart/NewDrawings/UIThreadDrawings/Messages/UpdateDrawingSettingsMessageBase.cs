/*
 * Base for main-to-UI settings messages; only the drawing id is kept, which the UI repository uses
 * to find the drawing to update.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    public abstract class UpdateDrawingSettingsMessageBase : IUpdateDrawingSettingsMessage
    {
        protected UpdateDrawingSettingsMessageBase(string drawingId, UIThreadDrawingType drawingType)
        {
            DrawingId = drawingId;
        }

        public string DrawingId { get; }
    }
}
