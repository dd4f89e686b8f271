/*
 * Handles messages for the drawing types it lists. It builds and updates UI-thread drawings from
 * messages, builds messages from drawings on either thread, and applies messages back to
 * main-thread drawings.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    public interface IDrawingTypeMessageHandler
    {
        UIThreadDrawingType[] SupportedDrawingTypes { get; }
        
        IUIThreadDrawing CreateDrawing(ICreateDrawingMessage message);
        
        void UpdateDrawing(IUIThreadDrawing drawing,
                           IUpdateDrawingSettingsMessage message);

        /// <summary>
        /// The NewUpdateDrawingMessage overloads are chosen by argument type: a main-thread drawing
        /// yields a settings message, and a UI-thread drawing yields a main-thread update message.
        /// </summary>
        ICreateDrawingMessage NewCreateDrawingMessage(IMainThreadDrawing drawing);
        IUpdateDrawingSettingsMessage NewUpdateDrawingMessage(IMainThreadDrawing drawing);
        IUpdateMainThreadDrawingMessage NewUpdateDrawingMessage(IUIThreadDrawing drawing);

        void UpdateDrawing(IMainThreadDrawing drawing,
                           IUpdateMainThreadDrawingMessage message);
    }
}
