using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    public interface IDrawingMessageHandler
    {
        /// <summary>
        /// Not ready to use
        /// </summary>
        IUIThreadDrawing Create(ICreateDrawingMessage message);
        
        /// <summary>
        /// Not ready to use
        /// </summary>
        void Update(IUIThreadDrawing drawing, IUpdateDrawingSettingsMessage message);
    }
}
