/*
 * Base for per-drawing-type strategies that keep a main-thread drawing and its UI-thread twin in
 * step through messages. Each public method takes general interfaces, asserts which thread it runs
 * on, casts to the subclass's concrete types and calls the matching abstract hook. Main-thread
 * methods build messages from the domain drawing or apply points coming back; UI-thread methods
 * create or restyle the UI drawing or build the message for the way back.
 */
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    public abstract class DrawingTypeMessageHandlerBase<TUIThreadDrawing, TMainThreadDrawing,
            TCreateUIThreadDrawingMessage, TUpdateUIThreadDrawingMessage, TUpdateMainThreadDrawingMessage> : IDrawingTypeMessageHandler
        where TUIThreadDrawing : IUIThreadDrawing
        where TMainThreadDrawing : IMainThreadDrawing
        where TCreateUIThreadDrawingMessage : ICreateDrawingMessage
        where TUpdateUIThreadDrawingMessage : IUpdateDrawingSettingsMessage
        where TUpdateMainThreadDrawingMessage : IUpdateMainThreadDrawingMessage
    {
        /// <summary>
        /// The params list records which UIThreadDrawingType values a subclass answers for; both
        /// shown subclasses pass exactly one.
        /// </summary>
        protected DrawingTypeMessageHandlerBase(params UIThreadDrawingType[] supportedDrawingTypes)
        {
            SupportedDrawingTypes = supportedDrawingTypes;
        }

        public UIThreadDrawingType[] SupportedDrawingTypes { get; }

        public IUIThreadDrawing CreateDrawing(ICreateDrawingMessage message)
        {
            ThreadAssert.IsUI();
            // The cast throws InvalidCastException if the message belongs to another drawing type,
            // so callers must pick the handler by the message's type.
            return CreateUIThreadDrawing((TCreateUIThreadDrawingMessage) message);
        }

        public void UpdateDrawing(IUIThreadDrawing drawing, IUpdateDrawingSettingsMessage message)
        {
            ThreadAssert.IsUI();
            UpdateUIThreadDrawing((TUIThreadDrawing) drawing, (TUpdateUIThreadDrawingMessage) message);
        }


        public ICreateDrawingMessage NewCreateDrawingMessage(IMainThreadDrawing drawing)
        {
            ThreadAssert.IsMain();
            return CreateMessageToCreateUIThreadDrawing((TMainThreadDrawing)drawing);
        }

        public IUpdateDrawingSettingsMessage NewUpdateDrawingMessage(IMainThreadDrawing drawing)
        {
            ThreadAssert.IsMain();
            return CreateMessageToUpdateUIThreadDrawing((TMainThreadDrawing) drawing);
        }
        
        /// <summary>
        /// Overload on IUIThreadDrawing: the argument's static type decides between this UI-to-main
        /// message and the main-to-UI settings message above.
        /// </summary>
        public IUpdateMainThreadDrawingMessage NewUpdateDrawingMessage(IUIThreadDrawing drawing)
        {
            ThreadAssert.IsUI();
            return CreateMessageToUpdateMainThreadDrawing((TUIThreadDrawing) drawing);
        }

        public void UpdateDrawing(IMainThreadDrawing drawing, IUpdateMainThreadDrawingMessage message)
        {
            ThreadAssert.IsMain();
            UpdateMainThreadDrawing((TMainThreadDrawing) drawing, (TUpdateMainThreadDrawingMessage) message);
        }

        /// <summary>
        /// The hooks come in pairs: each message builder has a matching apply method that runs on
        /// the other thread.
        /// </summary>
        protected abstract TCreateUIThreadDrawingMessage CreateMessageToCreateUIThreadDrawing(TMainThreadDrawing drawing);

        protected abstract TUIThreadDrawing CreateUIThreadDrawing(TCreateUIThreadDrawingMessage message);

        protected abstract TUpdateUIThreadDrawingMessage CreateMessageToUpdateUIThreadDrawing(TMainThreadDrawing drawing);

        protected abstract void UpdateUIThreadDrawing(TUIThreadDrawing drawing, TUpdateUIThreadDrawingMessage message);

        protected abstract
            TUpdateMainThreadDrawingMessage CreateMessageToUpdateMainThreadDrawing(TUIThreadDrawing drawing);

        protected abstract void UpdateMainThreadDrawing(TMainThreadDrawing drawing, TUpdateMainThreadDrawingMessage message);
    }
}
