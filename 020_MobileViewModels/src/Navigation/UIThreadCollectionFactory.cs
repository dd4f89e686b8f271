/*
 * Creates IUIThreadCollection<T> instances from the container, each wrapping a source sequence
 * together with the shared UI thread dispatcher.
 */
using System.Collections;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IUIThreadCollectionFactory))]
    public class UIThreadCollectionFactory : IUIThreadCollectionFactory
    {
        private readonly IComponentContext _context;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public UIThreadCollectionFactory(IComponentContext context, IUIThreadDispatcher uiThreadDispatcher)
        {
            _context = context;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public IUIThreadCollection<T> Create<T>(IEnumerable<T> source)
        {
            // The dispatcher and the source are passed as arguments typed IUIThreadDispatcher and
            // non-generic IEnumerable, and the collection implementation is created with those
            // parameter types.
            return _context.Create<IUIThreadDispatcher, IEnumerable, IUIThreadCollection<T>>(_uiThreadDispatcher, source);
        }
    }
}
