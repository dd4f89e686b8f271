/*
 * Dispatches create and settings messages on the UI thread to the strategy for the drawing type,
 * asking the handler provider for it on every call.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    [Export(InstanceKind.Single, typeof(IDrawingMessageHandler))]
    public class DrawingMessageHandler : IDrawingMessageHandler
    {
        private readonly IMessageHandlerProvider _messageHandlerProvider;

        public DrawingMessageHandler(IMessageHandlerProvider messageHandlerProvider)
        {
            _messageHandlerProvider = messageHandlerProvider;
        }

        public IUIThreadDrawing Create(ICreateDrawingMessage message) =>
            _messageHandlerProvider.GetHandler(message.DrawingType).CreateDrawing(message);

        /// <summary>
        /// The strategy is chosen by the existing drawing's type, not by the message, so the
        /// message must match that drawing's type for the cast in the strategy to succeed.
        /// </summary>
        public void Update(IUIThreadDrawing drawing, IUpdateDrawingSettingsMessage message) =>
            _messageHandlerProvider.GetHandler(drawing.DrawingType).UpdateDrawing(drawing, message);
    }
}
