/*
 * Message to create a UI-thread drawing, carrying its id and type.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    public interface ICreateDrawingMessage
    {
        string DrawingId { get; }
        UIThreadDrawingType DrawingType { get; }
    }
}
