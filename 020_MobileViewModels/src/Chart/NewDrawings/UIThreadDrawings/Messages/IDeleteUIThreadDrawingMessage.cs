/*
 * Message to delete a UI-thread drawing, identified only by id.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    public interface IDeleteUIThreadDrawingMessage
    {
        string DrawingId { get; }
    }
}
