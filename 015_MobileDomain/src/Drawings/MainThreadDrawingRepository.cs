/*
 * Main-thread store of live drawings kept in step with the persisted AllDrawingsMemento. On
 * construction it rebuilds a drawing for every saved memento. AddDrawing creates a memento,
 * appends it to the persisted list and then builds the drawing. Remove finds the drawing's memento
 * through a dictionary and removes both the memento and the drawing. Every public entry point
 * asserts it runs on the main thread, and the items collection is bound to the main thread too.
 */
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings
{
    public interface IMainThreadDrawingRepository
    {
        IRepositoryItems<IMainThreadDrawing> Items { get; }

        void AddDrawing(string symbolName, DrawingType drawingType);

        void Remove(IMainThreadDrawing drawing);
    }

    [Export(InstanceKind.Single, typeof(IMainThreadDrawingRepository))]
    public class MainThreadDrawingRepository : IMainThreadDrawingRepository
    {
        private readonly IDrawingFactory _drawingFactory;
        private readonly IDrawingMementoFactory _drawingMementoFactory;
        private readonly AllDrawingsMemento _memento;
        /// <summary>
        /// Keys are drawing objects. The drawings shown do not override Equals, so lookups go by
        /// reference: only the exact instance from Items can be removed.
        /// </summary>
        private readonly Dictionary<IMainThreadDrawing, DrawingMemento> _drawingToMementoMap =
            new Dictionary<IMainThreadDrawing, DrawingMemento>();

        private readonly RepositoryItemsCollection<IMainThreadDrawing> _items =
            new RepositoryItemsCollection<IMainThreadDrawing>(ThreadKind.Main);

        public MainThreadDrawingRepository(
            AllDrawingsMemento memento,
            IDrawingFactory drawingFactory,
            IDrawingMementoFactory drawingMementoFactory)
        {
            ThreadAssert.IsMain();
            _memento = memento;
            _drawingFactory = drawingFactory;
            _drawingMementoFactory = drawingMementoFactory;
            // Runs inside the constructor, so Items is already populated when the repository is
            // first resolved. One memento of an unsupported type makes the factory throw and
            // construction fail.
            RestoreDrawingsFromMemento();
        }

        public IRepositoryItems<IMainThreadDrawing> Items
        {
            get
            {
                return _items;
            }
        }

        public void AddDrawing(string symbolName, DrawingType drawingType)
        {
            ThreadAssert.IsMain();
            var drawingMemento = CreateDrawingMemento(symbolName, drawingType);
            // The memento joins the persisted list before the drawing is built. The list is
            // therefore already in place when the drawing reaches Items and its observers.
            _memento.Drawings.Add(drawingMemento);
            AddDrawingFromMemento(drawingMemento);
        }

        public void Remove(IMainThreadDrawing drawing)
        {
            ThreadAssert.IsMain();
            // The dictionary indexer throws KeyNotFoundException for a drawing that was never
            // added by this repository.
            var drawingMemento = _drawingToMementoMap[drawing];
            _memento.Drawings.Remove(drawingMemento);
            _items.Remove(drawing);
        }

        private void RestoreDrawingsFromMemento()
        {
            // AddDrawingFromMemento does not change _memento.Drawings, so enumerating it here is
            // not disturbed.
            foreach (var drawingMemento in _memento.Drawings)
            {
                AddDrawingFromMemento(drawingMemento);
            }
        }

        private void AddDrawingFromMemento(DrawingMemento drawingMemento)
        {
            var drawing = _drawingFactory.Create(drawingMemento);
            _drawingToMementoMap.Add(drawing, drawingMemento);
            _items.Add(drawing);
        }

        /// <summary>
        /// Only SymbolName is set here. Every other field keeps the default from the memento's
        /// constructor.
        /// </summary>
        private DrawingMemento CreateDrawingMemento(string symbolName, DrawingType drawingType)
        {
            var memento = _drawingMementoFactory.Create(drawingType);
            memento.SymbolName = symbolName;
            return memento;
        }
    }
}
