/*
 * Message to update a main-thread drawing, carrying its id and drawing type.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    public interface IUpdateMainThreadDrawingMessage
    {
        string DrawingId { get; }
        UIThreadDrawingType DrawingType { get; }
    }
}
