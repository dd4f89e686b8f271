/*
 * Builds create, settings update and delete messages from a main-thread drawing, and a main-thread
 * update message from a UI-thread drawing. The overloads are chosen by argument type.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    public interface IDrawingMessageFactory
    {
        ICreateDrawingMessage NewCreateDrawingMessage(IMainThreadDrawing drawing);
        IUpdateDrawingSettingsMessage NewUpdateDrawingMessage(IMainThreadDrawing drawing);
        IDeleteUIThreadDrawingMessage NewDeleteDrawingMessage(IMainThreadDrawing drawing);
        IUpdateMainThreadDrawingMessage NewUpdateDrawingMessage(IUIThreadDrawing drawing);
    }
}
