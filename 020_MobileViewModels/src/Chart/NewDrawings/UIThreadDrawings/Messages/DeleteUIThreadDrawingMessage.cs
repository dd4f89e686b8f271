/*
 * Asks the UI thread to remove a drawing; only the id is needed because removal works by key.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    public class DeleteUIThreadDrawingMessage : IDeleteUIThreadDrawingMessage
    {
        public DeleteUIThreadDrawingMessage(string drawingId)
        {
            DrawingId = drawingId;
        }

        public string DrawingId { get; }
    }
}
