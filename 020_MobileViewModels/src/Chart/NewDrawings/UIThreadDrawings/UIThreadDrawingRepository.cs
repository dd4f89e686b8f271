/*
 * Holds the UI-thread copies of drawings keyed by DrawingId and applies incoming create, settings
 * and delete messages to them. Drawings are built and restyled through the message handler, which
 * picks the strategy for each drawing type. The dictionary is created for the UI thread, and the
 * update and delete paths assert that they run there.
 */
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.TestInstrumentation;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    [Export(InstanceKind.Single, typeof(IUIThreadDrawingRepository))]
    public class UIThreadDrawingRepository : MemoryTrackingObject, IUIThreadDrawingRepository
    {
        private readonly RepositoryItemsDictionary<string, IUIThreadDrawing> _items;
        private readonly IDrawingMessageHandler _messageHandler;

        public UIThreadDrawingRepository(IDrawingMessageHandler messageHandler)
        {
            ThreadAssert.IsUI();
            _messageHandler = messageHandler;
            _items = new RepositoryItemsDictionary<string, IUIThreadDrawing>(d => d.DrawingId, ThreadKind.UI);
        }

        public IRepositoryItems<IUIThreadDrawing> Items => _items;

        public void Create(ICreateDrawingMessage message)
        {
            var drawing = _messageHandler.Create(message);
            _items.Add(drawing);
        }

        public void Update(IUpdateDrawingSettingsMessage message)
        {
            ThreadAssert.IsUI();
            // A settings message for an id not held here, for instance one already deleted, is
            // ignored.
            if (!_items.TryGetValue(message.DrawingId, out var item))
            {
                return;
            }

            _messageHandler.Update(item, message);
            // Raised only after every setting is copied, so listeners see the complete new state.
            item.RaiseSettingsChanged();
        }

        public void Delete(IDeleteUIThreadDrawingMessage message)
        {
            ThreadAssert.IsUI();
            _items.RemoveByKey(message.DrawingId);
        }
    }
}
