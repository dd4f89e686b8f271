/*
 * Returns the message handler for one UI-thread drawing type.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    public interface IMessageHandlerProvider
    {
        IDrawingTypeMessageHandler GetHandler(UIThreadDrawingType drawingType);
    }
}
