/*
 * Builds the messages that cross between threads by finding the strategy for a drawing's type and
 * letting it fill in the message. Main-thread drawings first have their domain type mapped through
 * ToUITreadDrawingType; UI-thread drawings already carry a UIThreadDrawingType. Delete messages
 * need no strategy and are built directly from the instance id.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    [Export(InstanceKind.Single, typeof(IDrawingMessageFactory))]
    public class DrawingMessageFactory : IDrawingMessageFactory
    {
        private readonly IMessageHandlerProvider _messageHandlerProvider;

        public DrawingMessageFactory(IMessageHandlerProvider messageHandlerProvider)
        {
            _messageHandlerProvider = messageHandlerProvider;
        }

        public ICreateDrawingMessage NewCreateDrawingMessage(IMainThreadDrawing drawing) =>
            _messageHandlerProvider.GetHandler(drawing.DrawingType.ToUITreadDrawingType())
                .NewCreateDrawingMessage(drawing);

        public IUpdateDrawingSettingsMessage NewUpdateDrawingMessage(IMainThreadDrawing drawing) =>
            _messageHandlerProvider.GetHandler(drawing.DrawingType.ToUITreadDrawingType())
                .NewUpdateDrawingMessage(drawing);

        public IDeleteUIThreadDrawingMessage NewDeleteDrawingMessage(IMainThreadDrawing drawing) =>
            new DeleteUIThreadDrawingMessage(drawing.InstanceId);

        /// <summary>
        /// Same name as the settings overload above; which one runs depends on whether the argument
        /// is typed as a main-thread or UI-thread drawing.
        /// </summary>
        public IUpdateMainThreadDrawingMessage NewUpdateDrawingMessage(IUIThreadDrawing drawing) =>
            _messageHandlerProvider
                .GetHandler(drawing.DrawingType)
                .NewUpdateDrawingMessage(drawing);
    }
}
